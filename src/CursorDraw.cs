/// <summary>
/// 滑鼠專用的繪圖工具
/// </summary>
using UnityEngine;

[ExecuteInEditMode]
public class CursorDraw : DALLETROBase
{
	public CursorLogic CursorLogic;

	Texture image;
	Rect bounds;
	Rect clipBounds;
	bool draw;

	void Start()
	{

	}

	/// <summary>
	/// Pulls the texture, rectangle and draw flag from CursorLogic each frame; with none assigned,
	/// draw stays false and OnGUI draws nothing.
	/// </summary>
	void Update()
	{
		useGUILayout = false;

		if (CursorLogic)
		{
			image = CursorLogic.Cursor;
			bounds = CursorLogic.CursorBounds;
			draw = CursorLogic.UseMyCursor;
		}
	}

	void OnGUI()
	{
		if (!draw) return;
		GUI.DrawTexture(bounds, image);
	}

	
}
