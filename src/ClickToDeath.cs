using UnityEngine;

public class ClickToDeath : DALLETROBase {

	public GameSystem game;

	void Start () {
		game = GameSystem.Instance;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Clicking this collider destroys the object outright. No score is counted here.
	/// </summary>
	public void OnMouseDown(){
		Destroy(gameObject);
	}
}
