/*
 * Plays a timed hit effect from a coroutine. Music is muted and noise, sound and the character
 * animation start together; shaking runs from 0.5 s to 1.7 s, then music and noise are restored.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.ImageEffects;

public class EffectManager : MonoBehaviour {

public Shack aShack;
public Animator characterAnimator;
public NoiseAndGrain noise;
public AudioClip sfxClip;
public AudioSource bgm;

	void Start () {
	}
	
	void Update () {	
	}

	public void PlayEffect(){
		StartCoroutine(Play());
	}
	public IEnumerator Play(){
		bgm.volume=0;
		noise.enabled = true;
		sound.Volume_MultiplyType =1f;
		sound.Play(sfxClip);
		characterAnimator.Play(0);
		yield return new WaitForSeconds(0.5f);
		aShack.enabled =true;
		yield return new WaitForSeconds(1.2f);
		aShack.enabled = false;
		aShack.reback();
		bgm.volume=1;
		noise.enabled = false;
	}

}
