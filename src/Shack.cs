using UnityEngine;

/// <summary>
/// While enabled, shakes its object around where it stands; reback takes the last shake off again.
/// </summary>
public class Shack : MonoBehaviour {

	public float Strength = 0.1f;
	Vector3 offset;

	void Update () {
		Vector3 next = stochastic.Cicle(Strength);
		transform.position += next - offset;
		offset = next;
	}

	public void reback () {
		transform.position -= offset;
		offset = Vector3.zero;
	}
}
