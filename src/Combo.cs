using UnityEngine;
using UnityEngine.UI;

public class Combo : DALLETROBase {

	public Text text;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Shows the count, then removes the popup five seconds later.
	/// </summary>
	public void SetCombo(int c){
		text.text = "Combo" + c;
		Destroy(gameObject,5);
	}
}
