/*
 * Static helpers for scene objects. They find objects by name and create missing slash-separated
 * paths as empty objects. They instantiate copies under a parent, destroy objects by name or
 * reference, and load or reload scenes by name. Most creation paths go through Create, Add or
 * AddUnder.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;
/// <summary>
/// [崇尚簡單主義者，將方法簡潔化]
/// 通常，在不知道該如何處理場景中遊戲物件的時候請使用本類別，
/// 能夠解決UnityEngine.GameObject問題，但可能應付不了他方面的事件
/// 。。。。。尋找、刪除、移動.....
/// </summary>
public class scene
{
    /// <summary>
    /// 取得，或建立物件，Keep意指保持，永遠有值。按照原本的物件化名稱，以/符號分割一層一層的
    /// </summary>
    /// <param name="Name">根物件的名稱</param>
    /// <returns></returns>
    public static GameObject Keep(string Name)
    {
        // Returns the found object; only when none is found does CreateOrKeep build the missing
        // path.
        GameObject res = GetOrNull(Name);
        if( !res ){
            res = CreateOrKeep(Name);
        }
        return res;
    }
    /// <summary>
    /// 取得從屬場景中的物件
    /// 若不存在，則傳回null
    /// 如果兩個以上的物體相同名稱並存，則只有層次較上層的物件會被捕捉到。
    /// </summary>
    /// <param name="Name">物件名稱</param>
    public static GameObject GetOrNull(string Name)
    {
        // GameObject.Find returns null when no active object has the name.
        GameObject obj = GameObject.Find(Name);
        return obj;
    }
    public static GameObject Get(string Name)
    {
        GameObject obj = GetOrNull(Name);
        if (obj)
        {
            return obj;
        }
        Debug.Log("找不到[" + Name + "]，所以傳回null。");
        return null;
    }
    public static GameObject[] GetAll()
    {
        // Unlike Find, this includes inactive objects and loaded assets as well as scene objects.
        GameObject[] obj = Resources.FindObjectsOfTypeAll<GameObject>();
        return obj;
    }
    public static bool Contains(string Name)
    {
        bool e = GetOrNull(Name) != null;
        return e;
    }
    public static GameObject CreateOrKeep(string Name)
    {
        //利用 "/"區分父物件與子物件
        //EX : Group1/body For  %Group1% hold  body
        string[] branched = Name.Split('/');
        GameObject upperLast = null;
        if (branched.Length > 0)
        {
            string rootName = branched[0];
            upperLast = GetOrNull(rootName);
            if( upperLast == null ){
                GameObject root = Create();
                root.name = rootName;
                upperLast = root;
            }//父類
            for( int i=1;i<branched.Length;i++ ){
                string middleLast = branched[i];
                // FindChild searches only direct children, so each path segment descends one
                // level.
                Transform has = upperLast.transform.FindChild(middleLast);
                if( has == null ){
                    // The new child is an empty object; AddUnder(Parent) sets its parent.
                    GameObject nGame = AddUnder(upperLast);
                    nGame.name = middleLast;
                    upperLast = nGame;
                }else{
                    upperLast = has.gameObject;
                }
            }//子類
        }
        return upperLast;
    }
    /// <summary>
    /// 建立一個空物件
    /// </summary>
    /// <returns>空GameObject</returns>
    public static GameObject Create()
    {
        return new GameObject();
    }
    /// <summary>
    /// 建立一個空的、且名稱為【Name】的物件
    /// </summary>
    /// <param name="Name">名稱</param>
    /// <returns>名稱為【Name】的空物件</returns>
    public static GameObject Create(string Name)
    {
        return new GameObject(Name);
    }
    public static GameObject Add(GameObject Mother)
    {
        // Makes a plain local copy with the original's transform values.
        GameObject n_obj = GameObject.Instantiate(Mother);
        return n_obj;
    }
    /// <summary>
    /// 添加一個空物件【其空間與型態與1、2參數物件不同】 在已存在物件底下
    /// </summary>
    /// <param name="Parent">被添加的父類型，不可以為NULL</param>
    //從自己的位置新產生一個物件在這個物體之下
    //已代入父類型『Parent』
    public static GameObject AddUnder(GameObject Parent)
    {
        GameObject n_obj = Create();
        n_obj.transform.parent = Parent.transform;
        return n_obj;
    }
    /// <summary>
    /// 生成一個Mother物件，將Mother物件放至Parent底下
    /// </summary>
    /// <param name="Mother"></param>
    /// <param name="Parent"></param>
    /// <returns>Mother物件</returns>
    public static GameObject AddUnder(GameObject Mother, GameObject Parent)
    {
        GameObject body = Add(Mother);
        // With false, the copy keeps its local values under the new parent, so its world pose
        // changes.
        body.transform.SetParent(Parent.transform, false);
        return body;
    }
    public static GameObject AddUnder(GameObject Mother, string Parent)
    {
        GameObject n_obj = Add(Mother);
        // Assigning transform.parent keeps the world pose, unlike the overload above.
        n_obj.transform.parent = scene.Get(Parent).transform;
        return n_obj;
    }
    /// <summary>
    /// 刪除名稱【Name】的GameObject物件
    /// </summary>
    /// <param name="Name">名稱</param>
    public static void Remove(string Name)
    {
        GameObject.Destroy(scene.Get(Name));
    }
    public static void Remove(GameObject Obj)
    {
        GameObject.Destroy(Obj);
    }
    //刪除場景中所有同名的物件
    public static void RemoveAllSameName(string Name)
    {
        GameObject obj;
        // Deactivating first matters because Destroy only takes effect later in the frame and Find
        // skips inactive objects. Without that step the loop would find the same object again. The
        // loop ends when Get logs its not-found message.
        while( (obj=Get(Name))!=null ){
            obj.SetActive(false);
            Remove(obj);
        }
    }
    //快速刪除名稱(多參數)
    public static void RemoveAll(params string[] Namez)
    {
        foreach(var n in Namez)
        {
            Remove(n);
        }
    }
    /// <summary>
    /// 前往新的場景
    /// 可用於回到Menu前
    /// </summary>
    /// <param name="NewSceneName">新場景的名字</param>
    public static void LoadScene(string NewSceneName)
    {
        try
        {
            // A missing scene is logged by the catch below.
            Application.LoadLevel(NewSceneName);
            Debug.Log("進入了新的場景[" + NewSceneName + "]");
        }
        catch
        {
            Debug.Log("["+NewSceneName+"]不存在");
        }
    }
    /// <summary>
    /// 重開這個遊戲(重載場景)
    /// </summary>
    public static void Restart()
    {
        Debug.Log("重載入場景");
        // Reloads the current scene by its name.
        LoadScene(Application.loadedLevelName);
    }
    /// <summary>
    /// 目前所在場景的名字(可用於防止重複進入場景)
    /// </summary>
    public static string Name
    {
        get
        {
            return Application.loadedLevelName;
        }
    }

}
