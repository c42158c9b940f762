/*
 * Shows only the actor picked on the selection screen and hands that actor's skill object to
 * GameSystem as SkillOK.
 */
using UnityEngine;

public class CharaterSwitch : MonoBehaviour {

	public GameObject[] actorz;
	public GameObject[] skillz;

	public int inGameTestIndex;

	void Start () {
		int i = ChooseActor.gIndex;
		foreach(GameObject go in actorz)
			go.SetActive(false);
		
		GameSystem.Instance.SkillOK = skillz[i];
		actorz[i].SetActive(true);
	}
	
	void Update () {	
	}
}
