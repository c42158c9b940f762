/*
 * Turns presses into myMouseDown messages. Start picks one per-frame handler: touch-based when the
 * device reports touch support, mouse-based otherwise. Each press is hit-tested in world space
 * with a zero-length 2D raycast, and the hit object and its children get the message. Nothing is
 * sent while GameSystem is paused.
 */
using UnityEngine;

public class MultiMouseDown : MonoBehaviour {

	System.Action myUpdate;

	public bool multiTouchEnabled;

	public bool supportmultiTouch;

	public int touchCount;

	public bool MoveClick = false;

	void Start () {
		multiTouchEnabled = Input.multiTouchEnabled;
		supportmultiTouch = Input.touchSupported;

		if(supportmultiTouch){
			myUpdate = ()=>{
				if(GameSystem.Instance.pause) {
					return;
				}
				Touch[] tc =Input.touches;
				for(int i=0;i <Input.touchCount;i++){
					Touch touch = tc[i];
					// Only touches that began this frame count, so each finger fires once per
					// touch.
					if(touch.phase == TouchPhase.Began){
						Vector2 point = Camera.main.ScreenToWorldPoint(touch.position);
						RaycastHit2D h = Physics2D.Raycast(point, Vector2.zero);
						if(h)
							h.collider.gameObject.BroadcastMessage("myMouseDown",SendMessageOptions.DontRequireReceiver);
					}
				}
			};

			print("multi touch");
		}
		else{
			myUpdate = ()=>{
				if(GameSystem.Instance.pause) {
					return;
				}
				// With MoveClick set, the object under the cursor is messaged every frame, not
				// only on a left press.
				if(mouse.button.DownMoment.Left || MoveClick) {
					Vector2 P = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
					RaycastHit2D h = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(P), Vector2.zero);
					if(h)
						h.collider.gameObject.BroadcastMessage("myMouseDown",SendMessageOptions.DontRequireReceiver);
				}
			};
			print("single touch");
		}
	}
	
	void Update () {
		myUpdate();
		touchCount = Input.touchCount;
	}
}
