// * 遊戲 *
using System;
using System.Xml.Serialization;
using UnityEngine;
/// <summary>
/// 遊戲指令，包括戲名作者名的取得與設定
/// </summary>
public class GameApp
{
    /// <summary>
    /// 遊戲名稱
    /// </summary>
    public static string Name = "dalletro_test_game";
    /// <summary>
    /// 遊戲作者
    /// </summary>
    public static string Gamer = "dalletro";
    /// <summary>
    /// 遊戲版本
    /// </summary>
    public static int Version = 0;
    /// <summary>關閉遊戲
    /// 關閉遊戲只能在獨立型(Standalone)生效，而在網頁型（WebPlayer）遊戲則不被允許
    /// </summary>
    public static void Quit()
    {
         Debug.Log("遊戲關閉");
         // The logs below still run afterwards, because Quit does not return early.
         Application.Quit();
         if (Application.isWebPlayer)
         {
             Debug.Log("遊戲關閉對網頁型(WebPlayer)遊戲無效。");
         }
         if (Application.isEditor)
         {
             Debug.Log("遊戲關閉對測試用編輯器(Editor)遊戲無效。");
         }
    }

}
