using UnityEngine;

public class DelayDo : MonoBehaviour {

	public Trigger.Time timer;
	bool temp;

	public MonoBehaviour targetBehaviour;
	void Update () {
		// The first trigger only arms the flag. The target is enabled on the second trigger.
		if(timer.Trigger()){
			if(temp) {
				targetBehaviour.enabled = true;
				enabled = false;
			}
			temp = true;
		}
	}
}
