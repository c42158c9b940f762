using UnityEngine;

/// <summary>
/// Shows Origin in a copy of makeObject under this grid, and RestartButton once it is typed out.
/// </summary>
public class TextShowEffect : MonoBehaviour {

	public GameObject makeObject;
	public GameObject RestartButton;
	[Multiline]
	public string Origin;
	GameObject made;

	void Start () {
		SetOrigin(Origin);
	}

	void Update () {
		if(RestartButton && made.GetComponent<LimitText>().Over)
			RestartButton.SetActive(true);
	}

	public void SetOrigin (string text) {
		Origin = text;
		if(made)
			Destroy(made);
		made = scene.AddUnder(makeObject, gameObject);
		made.GetComponent<LimitText>().SetNewText(text);
	}
}
