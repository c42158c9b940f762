/*
 * Runs the actor selection screen. Left and Right step index, store it in the static gIndex for
 * the next scene, and grey out the button at either end, while the handle glides toward the chosen
 * position.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseActor : MonoBehaviour {

	public float[] Positions;
	public int index;
	public RectTransform handle;
	public static int gIndex = 0;
	public float smoothVelocity;
	public Button LeftButton,RightButton;
	void Start () {
		UpdateButton();
	}
	
	void Update () {
		Vector2 v = handle.anchoredPosition;
		v.x= Mathf.SmoothDamp(v.x,Positions[index],ref smoothVelocity,0.3f);
		handle.anchoredPosition = v;
	}

	void UpdateButton () {
		// With a single position, both buttons are disabled.
		LeftButton.interactable = index != 0;
		RightButton.interactable = index != Positions.Length-1;
	}

	public void Next(){
		scene.LoadScene("main");
	}
	public void Left(){
		index--;
		index = ValueControl.Lock(index,0,Positions.Length-1);
		gIndex = index;
		UpdateButton();
	}
	public void Right(){
		index++;
		index = ValueControl.Lock(index,0,Positions.Length-1);
		gIndex = index;
		UpdateButton();
	}
}
