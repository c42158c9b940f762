/*
 * Types out OriginText over unscaled time, so it keeps going while the game is paused. Each
 * newline or space reached adds one extra character at once. The shown prefix passes through
 * TextFunction.LineReverse and then LineToCarry, and Over turns true when the value reaches max.
 */
using UnityEngine;
using UnityEngine.UI;

public class LimitText : DALLETROBase {

	public string OriginText;
	public LockFloat ShowOutLenth;
	public Text Shower;
	public int CheckedIndex;
	public bool Over;
	public float ShowOneTextPerSecond = 5;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The bounds are reset every frame, so the length follows any change to OriginText.
		ShowOutLenth.min =0;
		ShowOutLenth.max = OriginText.Length;
		ShowOutLenth.Value += Time.unscaledDeltaTime * ShowOneTextPerSecond;
		int shownLength = (int)ShowOutLenth.Value;
		string useText = OriginText.Substring(0,shownLength);

		// CheckedIndex makes each newline or space count only once.
		if(CheckedIndex < shownLength) {
			for(int i=CheckedIndex;i<shownLength;i++){
				if(OriginText[i] == '\n' || OriginText[i] == ' ')
					ShowOutLenth.Value++;
			}
			CheckedIndex = shownLength;
		}

		if(useText != Shower.text) {
			Shower.text = TextFunction.LineReverse(useText);
			Shower.text = TextFunction.LineToCarry(Shower.text);
		}
		Over = ShowOutLenth.Value == ShowOutLenth.max;
	}
	public void SetNewText(string Text){
		OriginText = Text;
		ShowOutLenth.Value =0;
		CheckedIndex =0;
	}
	public void ShowFullText() {
		ShowOutLenth.Value = ShowOutLenth.max;
	}
}
