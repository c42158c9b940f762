/*
 * Exposes Destroy so that other code or events can remove this component's own GameObject.
 */
using UnityEngine;

public class KillSelf : MonoBehaviour {

	void Start () {
	}
	
	void Update () {	
	}

	public void Destroy(){
		Destroy(gameObject);
	}


}
