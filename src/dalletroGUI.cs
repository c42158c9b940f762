/*
 * Base GUI component with wrappers around GUILayout areas and fields, plus GUIData, which stores
 * bounds in measure's grid units and converts them to pixels. The helpers must be called from
 * within OnGUI.
 */
using UnityEngine;
using System;

//不是"Locatable"
/// <summary>
/// GUI用的父類
/// 資源統整
/// </summary>
public class dalletroGUI : DALLETROBase
{
    void Start()
    {
    }

    void Update()
    {
    }

    public void OnGUI()
    {
    }
    #region 輔助
    #region 讀寫可行
    public void TextArea_ReadWrite(ref string Text)
    {
        // GUILayout returns the edited text each frame, and writing it back through ref is what
        // keeps the typing.
        Text = GUILayout.TextArea(Text);
    }
    public void TextField_ReadWrite(ref string Text)
    {
        Text = GUILayout.TextField(Text);
    }

    #endregion
    #region 範圍功能
    #region 捲軸區

    public void ScrollBar_Controlable(ref Vector2 Scroll, Action InsideGUIHandle)
    {
        // The returned scroll position is written back, so the caller's Vector2, kept between
        // frames, holds the scroll.
        Scroll = GUILayout.BeginScrollView(Scroll);
        {
            InsideGUIHandle();
        }
        GUILayout.EndScrollView();
    }
    #endregion
    #region 垂直區
    public void Verti(Action InsideGUIHandle)
    {
        GUILayout.BeginVertical();
        {
            InsideGUIHandle();
        }
        GUILayout.EndVertical();
    }
    #endregion
    #region 水平區

    public void Hori(Action InsideGUIHandle)
    {
        GUILayout.BeginHorizontal();
        {
            InsideGUIHandle();
        }
        GUILayout.EndHorizontal();
    }
    #endregion
    #endregion

    #region 以GUI系統為主的功能
	[Serializable]
	public class GUIData
    {
        public Rect Bounds = new Rect(0, 0, 5, 5);//不包含外框 x y yh wh
        public GUIContent Content = new GUIContent("Content");

		public Rect PixelBounds
		{
			get
			{
				// Example: on an 800x600 screen the default (0,0,5,5) becomes (0,0,200,150).
				return measure.MaxToPixel(Bounds);
			}
			set
			{
				Bounds = measure.PixelToMax(value);
			}
		}
    }
    #endregion
    #endregion
}
