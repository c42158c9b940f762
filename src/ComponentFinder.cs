/*
 * Static helpers that fetch components without holding a scene reference. Get searches every
 * loaded object for one of type T. GetFrom finds a named object through scene.Get and reads T from
 * it. Keep returns the object's existing T, or adds one when it has none.
 */
using System.Xml.Serialization;
using InputHelper = mouse;
using Key = keyboard;
using UnityEngine;

/// <summary>
/// [崇尚簡單主義者，將方法簡潔化]
/// 提供使用者能夠快速取得腳本、指令。(不需要Scene物體)
/// </summary>
public class ComponentFinder
{
    /// <summary>取得某腳本
    /// 從場景中取得屬於T型態的腳本，eg:被添加的物體為MyTimer，取得的物件就是MyTimer物件。
    /// </summary>
    public static T Get<T>() where T : Component
    {
        // FindObjectOfType returns one active loaded object of type T, or null if there is none.
        // When several exist, no particular one is guaranteed.
        T f = GameObject.FindObjectOfType<T>();
        if (f == null)
        {
            Debug.Log("找不到腳本[{0}]，所以傳回null" + typeof(T));
            return null;
        }
        return f;
    }

    /// <summary>
    /// 從一個存在於場景中的物體取得腳本。
    /// </summary>
    /// <typeparam name="T">型態</typeparam>
    /// <param name="Carrier">寄居物</param>
    /// <returns>寄居物身上的腳本</returns>
    public static T GetFrom<T>(string Carrier) where T : Component
    {
        GameObject Core = scene.Get(Carrier);
        if (Core == null)
        {
            return null;
        }

        // A null result means the named object exists but carries no T. A missing object has
        // already returned null above.
        T Brain = Core.GetComponent<T>();
        if (Brain == null)
        {
            return null;
        }

        return Brain;
    }

    /// <summary>
    /// 僅添加一個相同類型的腳本。
    /// 已添加,返回腳本;未添加,添加後返回腳本。
    /// </summary>
    /// <typeparam name="T">要添加的腳本</typeparam>
    public static T Keep<T>(GameObject owner) where T : Component
    {
        // An existing T is returned untouched, so calling Keep repeatedly never adds a second T.
        T com = owner.GetComponent<T>();
        if (com == null)
        {
            com = owner.AddComponent<T>();
        }
        return com;
    }
}
