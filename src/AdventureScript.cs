/*
 * A scene component that calls the inherited HandleLogAdventure every frame. AdventureLocator
 * finds the first AdventureScript in the scene on first access and then reuses that cached
 * reference.
 */
using System.Xml.Serialization;
using UnityEngine;
using InputHelper = mouse;
using Key = keyboard;
public class AdventureScript : DALLETROBase
{
    void Start()
    {
    }
    void Update()
    {
        #region 遊戲全域化事件
        HandleLogAdventure();
        #endregion
    }

    void OnGUI()
    {
    }
}
public static class AdventureLocator
{
    private static AdventureScript dalletro_m = null;
    /// <summary>
    /// The lookup runs again whenever the cached field compares equal to null. This happens before
    /// the first find and after the found component is destroyed.
    /// </summary>
    public static AdventureScript dalletro { get { if (dalletro_m == null) { dalletro_m = ComponentFinder.Get<AdventureScript>(); } return dalletro_m; } }
}
