/*
 * Draws Number as digit sprites, one Image per decimal place with index 0 as the ones digit. It
 * redraws only when Number, ShowZero or Visible changed since the last draw. With ShowZero off,
 * zero digits are hidden from the highest place down to the first nonzero one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageNumberRenderer : MonoBehaviour {

	public bool ShowZero ,Visible;
	public bool oldShowZero ,oldVisible;
	public Image[] smallRenderer;
	public Sprite[] resource;
	public float Number;
	public float oldNumber;


	void Start () {
		SetNumber();
	}
	
	void Update () {
		if(!(Number != oldNumber ||ShowZero != oldShowZero|| Visible != oldVisible)){
			return;
		}
		SetNumber();
	}

	void SetNumber(){
		int lastNum = 0;
		for(int i=0;i<smallRenderer.Length;i++){
			Image t = smallRenderer[i];
			if(Visible) {
				if(!ShowZero && Number == 0) {
					t.enabled = false;
				}
				else{
					t.gameObject.SetActive(true);
					t.enabled = true;
					int per = (int)Mathf.Pow(10,i+1);
					// lastNum holds the previous place's digit. For Number 345: i=0 gives 5; i=1
					// gives (45-5)*10/100=4; i=2 gives (345-4)*10/1000=3. Any fraction is dropped
					// by the int cast.
					int digit = ((int)Number%per - lastNum) *10/per;

					t.sprite = GetImageByValue(digit);
					lastNum = digit;
				}
			}else{
				t.gameObject.SetActive(false);
			}
		}

		bool nonZeroSeen = false;
		if(!ShowZero){
			for(int i=smallRenderer.Length-1;i>=0;i--) {
				if(!nonZeroSeen && smallRenderer[i].sprite == GetImageByValue(0)) {
					smallRenderer[i].gameObject.SetActive(false);
				}
				else {
					if(Visible) {
						smallRenderer[i].gameObject.SetActive(true);
					}
					nonZeroSeen=true;
				}
			}
		}


		oldNumber = Number;
		oldShowZero = ShowZero;
		oldVisible = Visible;
	}

	public Sprite GetImageByValue(int num){
		return resource[num];
	}
	public Sprite GetImageDot(){
		return resource[10];
	}
	public Sprite GetImageMinus(){
		return resource[11];
	}
}
