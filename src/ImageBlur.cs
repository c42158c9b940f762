/*
 * Leaves a trail of afterimages. Each time RemainTimer fires, a copy is taken from a cycle cache
 * that builds copies of this object with scene.Add. The copy is placed at this position under
 * ParentTop, behind its siblings, and plays its animation. Once that animation's length has
 * passed, the copy goes back to the cache. The cache is shared with every copy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using static ResourceLoader;

public class ImageBlur : MonoBehaviour {
 	public Image image;
	public Trigger.Time RemainTimer;

	public Animator animator;
	public Transform ParentTop;
	public CycleCache<GameObject> cycle;
	void Start () {

		if(cycle == null){
			cycle = new CycleCache<GameObject> 
				(()=>{
					return scene.Add(gameObject);
				}
				);
		}
		animator.Stop();
	}
	
	// Update is called once per frame
	void Update () {
		if(RemainTimer.Trigger()) {
			GameObject o = cycle.Get();

			o.SetActive(false);
			o.SetActive(true);
			o.transform.SetParent(ParentTop);
			o.transform.position = transform.position;
			o.transform.SetAsFirstSibling();
			ImageBlur b = o.GetComponent<ImageBlur>();
			b.cycle =cycle;
			// Copies are disabled so they spawn no afterimages of their own.
			b.enabled = false;
			b.animator.Play(0);
			b.Fade();
		}

	}

	public void Clear(){
		StopAllCoroutines();
		for(int i=0;i<transform.childCount;i++){
			Transform t1 = transform.GetChild(i);
			cycle.Recycle(t1.gameObject);
		}
	}

	public void Fade() {
		StartCoroutine(_fade());
	}
	private IEnumerator _fade() {
		yield return new WaitForSeconds(animator.GetCurrentAnimatorStateInfo(0).length);
		cycle.Recycle(gameObject);
	}

}
