using UnityEngine;

/// <summary>
/// While enabled, shakes its object around where it stood at Start; reback puts it there again.
/// </summary>
public class Shack : MonoBehaviour {

	public float Strength = 0.1f;
	Vector3 origin;

	void Start () {
		origin = transform.position;
	}

	void Update () {
		transform.position = origin + (Vector3)stochastic.Cicle(Strength);
	}

	public void reback () {
		transform.position = origin;
	}
}
