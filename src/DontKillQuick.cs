using UnityEngine;

public class DontKillQuick : MonoBehaviour {

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Removes the object three seconds after the call rather than at once.
	/// </summary>
	public void SlowDestroy(){
		Destroy(gameObject,3);
	}
}
