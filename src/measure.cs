/*
 * Converts between screen pixels and a virtual grid of MaxValue units, 20 by 20 by default, that
 * spans the whole screen so layouts scale with resolution. The screen size is read on every call,
 * so results follow resolution changes.
 */
using UnityEngine;

public class measure
{
    /// <summary>
    /// Public and mutable; changing it rescales every conversion below.
    /// </summary>
    public static Vector2 MaxValue = new Vector2(20f,20f);//在這二十乘二十格可視範圍的一格為1

    public static Vector2 ScreenSize
    {
        get { return new Vector2(Screen.width, Screen.height); }
    }
    public static Rect FullScreen_MaxType
    {
        get { return new Rect(0, 0, MaxValue.x, MaxValue.y); }
    }
    //請確定
    //GUI 所畫的圖為 左上00  右下是wh

    public static Vector2 MaxToPixel(Vector2 Max)
    {
        // Example: on a 1920x1080 screen, (10,10) grid units become (960,540) pixels.
        Vector2 Result = new Vector2(ScreenSize.x *Max.x / MaxValue.x, ScreenSize.y * Max.y / MaxValue.y);
        return Result;
    }

    public static Vector2 PixelToMax(Vector2 Pixel)
    {
        Vector2 Result = new Vector2(Pixel.x * MaxValue.x / ScreenSize.x, Pixel.y * MaxValue.y / ScreenSize.y);
        return Result;
    }

    public static Rect MaxToPixel(Rect Max)
    {
        Rect Result = new Rect(ScreenSize.x * Max.x / MaxValue.x, ScreenSize.y * Max.y / MaxValue.y,
            ScreenSize.x * Max.width / MaxValue.x, ScreenSize.y * Max.height / MaxValue.y);
        return Result;
    }

    /// <summary>
    /// Inverse of MaxToPixel(Rect); position and size are both scaled, with no offset.
    /// </summary>
    public static Rect PixelToMax(Rect Pixel)
    {
        Rect Result = new Rect(Pixel.x * MaxValue.x / ScreenSize.x, Pixel.y * MaxValue.y / ScreenSize.y,
             Pixel.width * MaxValue.x / ScreenSize.x, Pixel.height * MaxValue.y / ScreenSize.y);
        return Result;
    }
    ///<summary>
    ///程式座標與Unity座標互轉的公式 x相同y上下變換
    /// </summary>

    public static Vector2 UpDownY_Pixel(Vector2 Old)
    {
        // Flips y between top-left and bottom-left origins: on a 1080-high screen, 100 becomes
        // 980.
        return new Vector2(Old.x, Screen.height - Old.y);
    }
    public static Vector2 UpDownY_MaxType(Vector2 Old)
    {
        // The same flip in grid units: with height 20, 5 becomes 15.
        return new Vector2(Old.x, MaxValue.y - Old.y);
    }
    /// <summary>
    /// 單軸的公式
    /// </summary>

    public static float MaxToPixel_X(float MaxX)
    {
        return ScreenSize.x * MaxX / MaxValue.x;
    }
    public static float MaxToPixel_Y(float MaxY)
    {
        return ScreenSize.y * MaxY / MaxValue.y;
    }
    public static float PixelToMax_X(float PixelX)
    {
        return PixelX * MaxValue.x / ScreenSize.x;
    }
    public static float PixelToMax_Y(float PixelY)
    {
        return PixelY * MaxValue.y / ScreenSize.y;
    }
}
