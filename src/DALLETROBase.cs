/*
 * A MonoBehaviour base class that gives its subclasses shortcuts to their own GameObject:
 * component lookup, a 2D position, z rotation, local cloning and legacy network ownership.
 */
using System.Xml.Serialization;
using UnityEngine;

public class DALLETROBase : MonoBehaviour
{

    /// <summary>
    /// 取得寄居腳本，不用打一大堆GetComponent COM這才是生活！
    /// </summary>
    /// <typeparam name="T">要取得的類型</typeparam>
    public T GetComponentOf<T>() where T : Component
    {
        return GetComponent<T>();
    }

    /// <summary>
    /// 可取得或設定腳本寄居物體的2D座標(支援腳本於 self GameObject)
    /// </summary>
    public Vector2 Position2D
    {
        get
        {
            // The getter drops z. The setter widens the Vector2 with z = 0, so assigning to it
            // moves the object onto the z = 0 plane.
            return transform.position;
        }
        set
        {
            transform.position = value;
        }
    }
    /// <summary>
    /// 用於2D遊戲，使腳本寄居物體旋轉
    /// </summary>
    /// <param name="zAngle">欲旋轉的z角度</param>
    public void RotateZ(float zAngle)
    {
        transform.Rotate(0, 0, zAngle);
    }

    public GameObject Clone()
    {
        // scene.Add makes a plain local copy through GameObject.Instantiate, not a networked one.
        return scene.Add(gameObject);
    }

    public bool CreateByI
    {
        get
        {
            // CreateByI and Creater both need a NetworkView on this same GameObject.
            return this.GetComponent<NetworkView>().isMine;
        }
    }
    public NetworkPlayer Creater
    {
        get
        {
            return this.GetComponent<NetworkView>().owner;
        }
    }
    public void HandleLogAdventure()
    {
    }
}
