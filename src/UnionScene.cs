using System.Xml.Serialization;
using UnityEngine;
/// <summary>
/// 同步的場景物件管理
/// </summary>
public class UnionScene
{
    /// <summary>
    /// 同步場景系統添加另一個相同的物件
    /// </summary>
    /// <param name="Mother">要被複製的物件</param>
    /// <returns></returns>
    public static GameObject Add(GameObject Mother)
    {
        // Created over the network in group 0 at the same position and rotation as Mother; Mother
        // needs a NetworkView.
        GameObject body = (GameObject)Network.Instantiate(Mother, Mother.transform.position, Mother.transform.rotation, 0);
        return body;
    }
    /// <summary>
    /// 同步場景系統添加另一個相同的物件，進入<paramref name="Parent"/>的物件群內
    /// </summary>
    /// <param name="Mother">要被複製的物件</param>
    /// <param name="Parent">要進入的父類別型態物件</param>
    /// <returns></returns>
    public static GameObject AddUnder(GameObject Mother, GameObject Parent)
    {
        GameObject body = Add(Mother);
        // Reparenting only happens on this peer.
        body.transform.parent = Parent.transform;
        return body;
    }
    /// <summary>
    /// 刪除由同步場景系統創出的物件
    /// </summary>
    /// <param name="Target">目標</param>
    public static void Remove(GameObject Target)
    {
        Network.Destroy(Target);//刪除同步場景系統中的物件
    }
}
