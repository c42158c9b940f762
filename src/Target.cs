using UnityEngine;

/// <summary>
/// A fire on the field. A click on its collider hands it to GameSystem.KillOne; only Spec 0 scores.
/// </summary>
public class Target : MonoBehaviour {

	public int Spec;

	// Broadcast by MultiMouseDown to the object under a click or a touch.
	void myMouseDown () {
		GameSystem.Instance.KillOne(this);
	}

	public void toDead () {
		Destroy(gameObject);
	}
}
