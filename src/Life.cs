/*
 * Health with respawn. Each frame it clamps Heal into 0..MaxHeal and sets Dead when Heal reaches
 * 0. A dead object is restored at RebirthPoint, or destroyed when there is none. Start can record
 * the starting pose as that point.
 */
using UnityEngine;

public class Life : MonoBehaviour {
    public bool Dead;
    public Transform RebirthPoint;
    public float Heal = 1.0f;
    public float MaxHeal = 1.0f;
    public int Team;
    public bool AutoCreateRebirthPoint = false;

	// Use this for initialization
	public void Start () {
	    if( !RebirthPoint && AutoCreateRebirthPoint ){
            // The marker is a separate, unparented object, so it keeps the starting pose even
            // after this object moves.
            GameObject Mirror = scene.Create("pos");
            Mirror.transform.position = transform.position;
            Mirror.transform.rotation = transform.rotation;
            RebirthPoint = Mirror.transform;
        }
	}
	
	// Update is called once per frame
    protected virtual void Update()
    {
        #region Auto Rebirth
        {
            // For example, Heal = -3 with MaxHeal = 1 becomes 0. Dead is then true, and the object
            // either respawns with Heal = 1 or is destroyed.
            Heal = ValueControl.Lock(Heal,0,MaxHeal);
            Dead = Heal <= 0;
            if( Dead ){
                if( RebirthPoint ){
                    Heal = MaxHeal;
                    transform.position = RebirthPoint.position;
                    transform.rotation = RebirthPoint.rotation;
                }else{
                    Destroy(gameObject);
                }
            }
        }
        #endregion
	}
}
