using UnityEngine;

/// <summary>
/// Keeps what GameSystem hands it each frame: the time effect level (0..1) and the score.
/// </summary>
public class TimeEffectManager : MonoBehaviour {

	public float dalletroTime;
	public float Score;

	public void SetScore (float score) {
		Score = score;
	}
}
