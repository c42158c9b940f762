/*
 * Mirrors GameSystem's score into an ImageNumberRenderer, playing Add2 and showing the number each
 * time the score rises; a lower score is not shown.
 */
using UnityEngine;

public class ScoreCounter : MonoBehaviour {

	public ImageNumberRenderer number;
	public Animator animator;
	public float old;

	void Start () {
		GameSystem gs = GameSystem.Instance;
		number.Number = gs.Score;
		old = gs.Score;
		animator.Play("none");
	}
	
	void Update () {
		GameSystem gs = GameSystem.Instance;
		if(old < gs.Score) {
			animator.Play("Add2");
			number.Number = gs.Score;
			number.Visible=true;
			old = gs.Score;
		}
	}
}
