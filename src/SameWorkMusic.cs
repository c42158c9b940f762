/*
 * Keeps music in step over legacy networking. The owner copies Music.time into pos, and
 * OnSerializeNetworkView sends it. Other peers jump to pos when they drift beyond InOkDistance;
 * for example, local 10.0 against pos 10.8 with a limit of 0.5.
 */
using UnityEngine;

public class SameWorkMusic : MonoBehaviour
{
    public AudioSource Music;
    public float InOkDistance;

    private float pos;
    // Use this for initialization
    void Start()
    {
        pos = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if( GetComponent<NetworkView>().isMine ){
            pos = Music.time;
        }else{
            if( ValueControl.Distance(pos,Music.time) > InOkDistance ){
                Music.time = pos;
            }
        }
    }

    void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info)
    {
        // Serialize writes pos when this peer sends the stream and reads it when receiving.
        stream.Serialize(ref pos);
    }
}
