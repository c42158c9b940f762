/*
 * Enables targetBehaviour and then disables itself on the timer's second firing; the first firing
 * only sets armed.
 */
using UnityEngine;

public class DelayDo : MonoBehaviour {

	public Trigger.Time timer;
	bool armed;

	public MonoBehaviour targetBehaviour;
	void Update () {
		if(timer.Trigger()){
			if(armed) {
				targetBehaviour.enabled = true;
				enabled = false;
			}
			armed = true;
		}
	}
}
