using UnityEngine;

/// <summary>
/// Fades the AudioSource on its object: Uping to sound.Volume_MultiplyType, Downing to 0 and then
/// on to NewSound.
/// </summary>
public class AudioControl : MonoBehaviour {

	public enum State {
		Stay, Uping, Downing
	}
	public State NowState;
	public AudioClip NewSound;
	// Volume a second.
	public float Speed = 1;

	void Update () {
		AudioSource source = GetComponent<AudioSource>();
		switch(NowState) {
			case State.Uping:
				source.volume = ValueControl.Target(source.volume, Speed * Time.deltaTime, sound.Volume_MultiplyType);
				if(source.volume == sound.Volume_MultiplyType)
					NowState = State.Stay;
				break;
			case State.Downing:
				source.volume = ValueControl.Target(source.volume, Speed * Time.deltaTime, 0);
				if(source.volume == 0) {
					source.clip = NewSound;
					source.Play();
					NowState = State.Uping;
				}
				break;
		}
	}
}
