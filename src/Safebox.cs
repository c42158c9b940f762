/*
 * When a collider enters this trigger, the collider's transform is moved to reback's position and
 * rotation.
 */
using UnityEngine;

public class Safebox : MonoBehaviour
{
    public Transform reback;
    void Start()
    {
    }
    void Update()
    {
    }

    void OnTriggerEnter(Collider c)
    {
        c.transform.position = reback.position;
        c.transform.rotation = reback.rotation;
    }
}
