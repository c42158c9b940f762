using UnityEngine;

/// <summary>
/// Faces Target and flies to it at GameSystem's TarMoveSpeed, then goes.
/// </summary>
public class TurnTo : MonoBehaviour {

	public Transform Target;
	public bool pyou;

	void Update () {
		transform.rotation = VectorHelper.GetZRotateQuternin(Target.position - transform.position);
		transform.position = Vector3.MoveTowards(transform.position, Target.position, GameSystem.Instance.TarMoveSpeed * Time.deltaTime);
		if(transform.position == Target.position)
			Destroy(gameObject);
	}
}
