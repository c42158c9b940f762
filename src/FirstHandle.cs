/*
 * Orders the start sequence. Awake disables GameSystem, and after a restart it goes straight to
 * the poetry screen with in-game music. CollpsePoetry plays the closing animation and waits its
 * length, then RealGameStart shows gameplay and enables GameSystem. The start sound plays only on
 * a first run.
 */
using UnityEngine;
using System.Collections;

public class FirstHandle : MonoBehaviour {

	public Animator PoetryAr;
	public GameObject StartPoetry,GameFace,GamePlay;
	public GameSystem game;
	public BGMManger bgm;
	public AudioClip StartSound;

	void Awake () {
		game.enabled = false;
		if(GameSystem.restart) {
			goStart();
			bgm.OutGame = false;
		}
		else
			bgm.OutGame = true;
	}
	
	void Update () {
	
	}

	public void goStart() {
		StartPoetry.SetActive(true);
		GameFace.SetActive(false);
	}

	protected void RealGameStart() {
		if(!GameSystem.restart)
			sound.Play(StartSound);
		GamePlay.SetActive(true);
		StartPoetry.SetActive(false);
		game.enabled = true;
	}

	public void CollpsePoetry() {
		StartCoroutine(CollapsePoetry());
	}

	protected IEnumerator CollapsePoetry() {
		PoetryAr.Play("rShowPoetry");
		// The new state shows in the state info from the next frame on.
		yield return null;
		yield return new WaitForSeconds(PoetryAr.GetCurrentAnimatorStateInfo(0).length);
		RealGameStart();
	}
}
