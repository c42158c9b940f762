/*
 * Advances the ending text in two steps. Next(1) with Index 1 swaps in the second text, cell width
 * and restart button and hides the gear. Next(2) with Index 2 hides the restart button and starts
 * FirstHandle's poetry collapse.
 */
using UnityEngine;
using UnityEngine.UI;

public class NextTalk : MonoBehaviour {

	public TextShowEffect aTextShowEffect;
	public FirstHandle aFirstHandle;
	public GameObject newText;
	[Multiline]
	public string OriginNext;
	public int Index;
	public GridLayoutGroup grid;
	public GameObject restartButton;
	public GameObject gear;
	public float nCellSize = 52;

	void Start () {
	}
	
	void Update () {

	}

	public void Next(int i ){
		if(Index == 1 && i ==1) {
			Index =2;
			aTextShowEffect.makeObject = newText;
			aTextShowEffect.SetOrigin(OriginNext);
			aTextShowEffect.RestartButton = restartButton;
			grid.cellSize = new Vector2(nCellSize,grid.cellSize.y);
			gear.SetActive(false);
		}
		else if(Index == 2 & i == 2) {
			aTextShowEffect.RestartButton = null;
			restartButton.SetActive(false);
			aFirstHandle.CollpsePoetry();
		}
	}
}
