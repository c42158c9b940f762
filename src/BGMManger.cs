/*
 * Builds layered level music by volume. Start mutes every layer, and each in-game frame raises
 * layers 0 through level to full volume. PlayGame and PlayPoetry switch the OutGame flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class BGMManger : DALLETROBase {
	public GameObject[] LevelBGM;
	public GameObject StartBGM;
	public GameObject PoetryBGM;
	public int level;
	public bool OutGame;

	void Start(){
		foreach(GameObject g in LevelBGM) {
			g.GetComponent<AudioSource>().volume = 0;
		}
		if(OutGame)
			StartBGM.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		if(OutGame)
			return;
		// Clamping keeps level a valid index, so with four layers and level 3 all four play;
		// layers already raised stay loud if level later drops.
		level = ValueControl.Lock(level,0,LevelBGM.Length-1);
		for(int i=0;i<=level;i++){
			GameObject g = LevelBGM[i];
			g.GetComponent<AudioSource>().volume = 1;
		}
	}
	public void PlayGame() {
		StartBGM.SetActive(false);
		OutGame = false;
	}
	public void PlayPoetry() {
		foreach(GameObject g in LevelBGM) {
			g.GetComponent<AudioSource>().volume = 0;
		}
		PoetryBGM.SetActive(true);
		OutGame = true;
	}
}
