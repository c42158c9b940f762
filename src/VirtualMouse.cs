/// <summary>
/// 渲染遊戲內的虛擬滑鼠
/// </summary>
using UnityEngine;

public class VirtualMouse : DALLETROBase
{
	/// <summary>
	/// 瞄準位置 => 應該面向的世界位置
	/// </summary>
	public Vector2 Aim;

	/// <summary>
	/// 顯示系統滑鼠圖案
	/// </summary>
	public bool ShowSystemMouse;

	/// <summary>
	/// 在不顯示所有滑鼠的情況下應該把鼠標隱藏
	/// </summary>
	public Texture2D NoCursor;

	/// <summary>
	/// 平滑時間 => 一件事花多長時間結束-花越長越平滑
	/// </summary>
	public float SmoothTime = 0.3f; //非常敏感的數字...

	/// <summary>
	/// 透過系統滑鼠找到的世界座標
	/// </summary>
	public Vector2 WorldMousePosition
	{
		get
		{
			if (Camera.main)
			{
				// The camera's own Z handling comes from WorldPixel; the result is cut to 2D on
				// return.
				return Camera.main.ScreenToWorldPoint(mouse.position.WorldPixel); //需要Z座標可是Z座標我不需要...
				
			}
			else
			{
				// With no main camera the aim drifts toward the world origin.
				return Vector2.zero;
			}
		}
	}
	

	private void Awake()
	{
	}

	// Use this for initialization
	void Start()
	{
		HandleShowSystemMouse();
	}

	// Update is called once per frame
	void Update()
	{
		SmoothAimToRealMousePosition();

		SetPositionByAim();
	}

	/// <summary>
	/// 位置渲染
	/// </summary>
	void SetPositionByAim()
	{
		transform.position = Aim;
	}

	/// <summary>
	/// 平滑到真實世界座標!
	/// </summary>
	void SmoothAimToRealMousePosition()
	{
		// Moves a fixed 0.3 of the remaining gap per frame, so the speed depends on frame rate; 1
		// snaps, 0 never moves.
		Aim = Vector2.Lerp(Aim, WorldMousePosition, SmoothTime);
	}

	void HandleShowSystemMouse()
	{
		if (!ShowSystemMouse)
		{
			Cursor.visible = false;
			Cursor.SetCursor(NoCursor, Vector2.zero, CursorMode.Auto);
		}
		else
		{
			Cursor.visible = true;
		}
	}
}
