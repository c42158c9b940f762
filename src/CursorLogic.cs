using UnityEngine;
using t = TimeControl;

public class CursorLogic : DALLETROBase
{
	/// <summary>
	/// 只是顯示系統滑鼠
	/// </summary>
	public bool UseSystem;

	/// <summary>
	/// 最終顯示的游標
	/// </summary>
	public Texture Cursor;

	/// <summary>
	/// 使用動畫游標
	/// </summary>
	public bool AnimationCursorMode = true;
	public SpriteToTextureMachine machin = new SpriteToTextureMachine();


	/// <summary>
	/// 使用自家的滑鼠
	/// </summary>
	public bool UseMyCursor = true;

	/// <summary>
	/// 熱點的設定
	/// </summary>
	public Vector2 HotPointMultiply = Vector2.zero;

	/// <summary>
	/// 游標在畫面上的位置
	/// </summary>
	public Rect CursorBounds
	{
		// HotPointMultiply is a fraction of the cursor size; (0.5, 0.5) centres a 32x32 image on
		// the mouse by shifting it 16 pixels left and up.
		get
		{
			Rect r = new Rect
				(
					mouse.position.GUIPixel.x - Cursor.width * HotPointMultiply.x,
					mouse.position.GUIPixel.y - Cursor.height * HotPointMultiply.y,
					Cursor.width,
					Cursor.height
				);

			return r;
		}
	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		AnimationCursorHandle();

		OpenOrNotSystemCursorHandle();

		HandleLogAdventure();
	}

	//對付動畫游標設定事件
	void AnimationCursorHandle()
	{
		//如果使用動畫游標

		if (AnimationCursorMode)
		{
			// Converts once; after that ReadyTag stays true, so later sprite changes are not
			// picked up.
			if (!machin.ReadyTag)
			{
				machin.Convert();
			}

			// Changes frame ten times a second; at t.total 1.23 the index is 12 modulo the frame
			// count. An empty sprite list gives length zero and the modulo throws.
			Cursor = machin.AniToTexture[((int)(t.total * 10)) % machin.AniToTexture.Length];
		}
	}

	//設定是否顯示系統滑鼠
	void OpenOrNotSystemCursorHandle()
	{
		// Written every frame, so this overrides any visibility set elsewhere, including
		// VirtualMouse.
		UnityEngine.Cursor.visible = UseSystem;
	}
}

[System.Serializable]
public class SpriteToTextureMachine
{
	/// <summary>
	/// 原始圖檔
	/// </summary>
	public Sprite[] AnimationSprites;

	/// <summary>
	/// 轉換檔案
	/// </summary>
	public Texture[] AniToTexture;

	/// <summary>
	/// 機器是否準備好 
	/// </summary>
	public bool ReadyTag;

	public SpriteToTextureMachine()
	{
		ReadyTag = false;
	}

	/// <summary>
	/// 轉換器
	/// </summary>
	public void Convert()
	{
		AniToTexture = new Texture[AnimationSprites.Length];
		for (int i = 0; i < AnimationSprites.Length; i++)
		{
			AniToTexture[i] = SpriteToTexture(AnimationSprites[i]);
		}
		ReadyTag = true;
	}

	/// <summary>
	/// SPRITE轉換成貼圖
	/// </summary>
	/// <param name="spr">原始SPRITE</param>
	/// <returns>回傳可用的貼圖比照貼圖設定</returns>
	public static Texture2D SpriteToTexture(Sprite spr)
	{

		// Copies only the sprite's rectangle out of its atlas; the source texture must be readable
		// or GetPixels fails.
		Color[] pixels = spr.texture.GetPixels((int)spr.textureRect.xMin,
											   (int)spr.textureRect.yMin,
											   (int)spr.textureRect.width,
											   (int)spr.textureRect.height);
		Texture2D tex = new Texture2D((int)spr.textureRect.width, (int)spr.textureRect.height);
		tex.SetPixels(pixels);
		// Apply uploads the copied pixels; without it the new texture would not show them.
		tex.Apply();
		return tex;
	}
}
