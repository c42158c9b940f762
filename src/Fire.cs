/*
 * Declares a behaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class Fire : MonoBehaviour {

	void Start () {
	}
	
	void Update () {	
	}

}
