/*
 * Runs one timed round and is reached by other scripts through Instance. Each frame it eases the
 * displayed score toward Score, advances NowTime unless paused, and shows meter plates for the
 * meter value. KillOne handles each destroyed target: score, meter, effects and the BGMManger
 * layer count from score bands. When NowTime reaches TheTimeEnd, TriggerGameOver ends the round;
 * the static restart flag, set by Restart, lets FirstHandle skip the title after the reload.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using v2 = UnityEngine.Vector2;


public class GameSystem : DALLETROBase {

	public Collider MoveRange;
	public Collider DeathRange;

	public Trigger.Time FireCreateTimer;

	public GameObject FireModel;
	public float DeathBurnLevel = 100;
	public float OneClickLessBurn = 1;
	public float FireScale = 1;
	public int music_level1 = 50;
	public int music_level2 = 100;
	public int music_level3 = 150;
	public int ScoreJump_level1 = 50;
	public int ScoreJump_level2 = 150;
	public int LiveUp = 100;

	public int countMax = 10;
	public float TheTimeEnd = 30;
	public int FireMax = 10;


	public float Score;
	public float mScore;
	string FormatScore;
	public Text ScoreText;
	public float NeedScore = 50;
	public float AddNeedScore = 5;
	public float NeedScore2 = 25;
	public float AddNeedScore2 = 25;
	float smoothVelocity;
	/// <summary>
	/// -1 lets the first positive score above NeedScore2 raise it; afterwards it holds the score at
	/// the last raise.
	/// </summary>
	float scoreAtLastRaise = -1;

	public GameObject WhenKillOne;
	public GameObject TargetTo;
	public float sunMoveSpeed;
	public AudioClip destroy_fire;
	public AudioClip make_paper;
	public float TarMoveSpeed = 2f;

	public int nowCount;
	public float NowTime;
	public Text TimeText;
	public Image Clock;  

	public int FireCount;

	public LockFloat meterControl;
	public GameObject meterPlate1,meterPlate2,meterPlate3,shine;
	public GameObject SkillOK;


	public Text highScoreText;
	public GameObject highScorePanel;
	public GameObject mPoetry;

	public bool OverBUGSave = false;
	static public bool restart;

	public bool pause;
	public GameObject pauseGObj;
	public GameObject comboModel;
	public GameObject CanvasDraw,CanvasOverlap;
	public bool LockShowNumberJump = false;
	public TimeEffectManager TimeEM;

	#region replaceEvertTime

	public Animator primaryAnimator,secondaryAnimator,tertiaryAnimator;
	public GameObject fireExplotion,ScoreGet,ScoreGet2;
	public GameObject ScoreEffect1,ScoreEffect2Big,ScoreEffect3Big;
	public GameObject MaxY,Finger,FireBar,Skill;

	public GameObject GameWord;

	#endregion

	#region Instance
	static GameSystem mInstance = null;

	/// <summary>
	/// Searches the scene only while nothing is cached; Start then caches this object.
	/// </summary>
	public static GameSystem Instance {
		get {
			if(!mInstance)
				mInstance = FindObjectOfType<GameSystem>();
			return mInstance;
		}
	}
	#endregion

	void Start () {
		mInstance = this;
		meterPlate1.SetActive(false);
		meterPlate2.SetActive(false);
		meterPlate3.SetActive(false);
		FormatScore = ScoreText.text;

		// nowCount grows by the list's full length, including entries Targetz held before this
		// call.
		Targetz.AddRange(FindObjectsOfType<Target>());
		foreach(Target e in Targetz) {
			nowCount ++;
		}
	}

	void Update () {

		mScore = Mathf.SmoothDamp(mScore,Score,ref smoothVelocity,0.3f);
		ScoreText.text = mScore.ToString(FormatScore);

		// Mathf.Lerp clamps, so the effect value rises from 0 to 1 over displayed scores 0 to 50;
		// for example, 25 gives 0.5.
		TimeEM.dalletroTime = Mathf.Lerp(0,1,mScore/50);
		TimeEM.SetScore(Score);

		if(!pause) {
			TimeControl.myTimeState = TimeControl.MyTimeState.Playing;
			NowTime += TimeControl.delta;
			Time.timeScale =1;
		}
		else{
			TimeControl.myTimeState = TimeControl.MyTimeState.Stop;
			Time.timeScale =0;
		}

		// Still checked while paused; the GameOver flag makes TriggerGameOver run only once.
		if(!GameOver && TheTimeEnd <= NowTime) {
			GameOver = true;
			TriggerGameOver();
		}
		Clock.fillAmount = 1f - NowTime/TheTimeEnd;
		if(TheTimeEnd-NowTime >=0)
			TimeText.text = (TheTimeEnd-NowTime).ToString("0");
		if(GameOver)
			return;

		// NeedScore2 steps up by AddNeedScore2 once Score passes it and has grown since the last
		// step; with defaults, Score 26 moves it from 25 to 50.
		if(scoreAtLastRaise < Score && Score > NeedScore2 && Score > 0) {
			scoreAtLastRaise = Score;
			NeedScore2 +=AddNeedScore2;
		}
		if(!ScoreGet.activeSelf && Score >=50) {
			ScoreGet.SetActive(true);
		}
		if(!ScoreEffect3Big.activeSelf && Score >= LiveUp) {
			ScoreEffect3Big.SetActive(true);
		}


		

		// Plates follow thirds of the meter: plate 1 from 1/3, plate 2 from 2/3, and plate 3 with
		// shine at 1. Each branch hides all plates and shows its own only when it is not already
		// active.
		if(meterControl.Value >=1) {
			if(!meterPlate3.activeSelf) {
				meterPlate1.SetActive(false);
				meterPlate2.SetActive(false);
				meterPlate3.SetActive(false);
				meterPlate3.SetActive(true);
				shine.SetActive(true);
			}
		}
		else if (meterControl.Value>=2/3f) {
			if(!meterPlate2.activeSelf) {
				meterPlate1.SetActive(false);
				meterPlate2.SetActive(false);
				meterPlate3.SetActive(false);
				meterPlate2.SetActive(true);
			}
		}
		else if(meterControl.Value>=1/3f) {
			if(!meterPlate1.activeSelf) {
				meterPlate1.SetActive(false);
				meterPlate2.SetActive(false);
				meterPlate3.SetActive(false);
				meterPlate1.SetActive(true);
			}
		}
	}

	public void KillOne(Target tar) {
		KillOne(tar,false,false);
	}
	/// <summary>
	/// noAdd or a nonzero Spec skips scoring, effects and the spawned object, but the target is
	/// still removed and killed, and the music level is recomputed.
	/// </summary>
	public void KillOne(Target tar ,bool noAdd, bool pyou) {

		if(GameOver)
			return;
		if(!noAdd && tar.Spec == 0) {
			if(!LockShowNumberJump)
				meterControl.Value += 0.05f;
			Score++;

			// Every tenth point uses the big effect, for example at Score 10 or 20.
			if(Score % 10 != 0) {
				scene.Add(ScoreEffect1).transform.position = tar.transform.position;
			} else{
				scene.Add(ScoreEffect2Big).transform.position = tar.transform.position;
			}
		}


		// With default bands, scores 0-49 give level 0, 50-99 level 1, 100-149 level 2, and 150
		// and up level 3.
		if(Score >= music_level3) {
			aBGMManger.level = 3;
		}
		else if(Score >= music_level2) {
			aBGMManger.level = 2;
		}			
		else if(Score >= music_level1) {
			aBGMManger.level =1;
		}
		else {
			aBGMManger.level = 0;
		}

		if(!noAdd && tar.Spec == 0) {
			GameObject go = scene.Add(WhenKillOne);
			TurnTo tur = go.GetComponent<TurnTo>();
			tur.Target = TargetTo.transform;
			tur.pyou = pyou;
			go.transform.position = tar.transform.position;
		}
		Targetz.Remove(tar);
		tar.toDead();

	}
	public void HelpTarget(Target tar) {
		sound.Volume_MultiplyType = 0.3f;
		sound.Play(destroy_fire);
	}

	public v2 CreateRandomPointAtBound() {
		return new v2(stochastic.DotValue(MoveRange.bounds.min.x,MoveRange.bounds.max.x),stochastic.DotValue(MoveRange.bounds.min.y,MoveRange.bounds.max.y));
	}	
	public bool OutToDeath(v2 v) {
		return !ValueControl.Range(v.x,DeathRange.bounds.min.x,DeathRange.bounds.max.x) ||
			    !ValueControl.Range(v.y,DeathRange.bounds.min.y,DeathRange.bounds.max.y);
	}

	public List<Target> Targetz;
	public bool GameOver;
	public BGMManger aBGMManger;
	/// <summary>
	/// Needs a SkillA in the scene. Pinning NowTime to TheTimeEnd makes the clock read zero, and
	/// disabling this component stops Update.
	/// </summary>
	public void TriggerGameOver() {
		SkillA skillA = FindObjectOfType<SkillA>();
		skillA.StopAllCoroutines();
		skillA.enabled =false;
		Skill.SetActive(false);
		aBGMManger.PlayPoetry();
		NowTime = TheTimeEnd;
		mPoetry.SetActive(true);
		GameWord.SetActive(false);
		Finger.SetActive(false);
		FireBar.SetActive(false);
		enabled = false;
	}

	public void TogglePause(){
		pause = !pause;
		pauseGObj.SetActive(pause);
	}
	/// <summary>
	/// The flag is set before the reload so that FirstHandle's Awake on the new load sees it.
	/// </summary>
	public void Restart(){
		restart = true;
		scene.Restart();
	}
}
