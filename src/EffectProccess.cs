/*
 * Color and texture helpers: alpha setters that bound the result, a per-step color approach, and a
 * builder for a left-to-right gradient texture.
 */
using UnityEngine;

public static class EffectProccess
{
    /// <summary>
    /// Color is a struct, so the caller must use the returned value; the alpha passes through
    /// ValueControl.Lock with bounds 0 and 1.
    /// </summary>
    public static Color AlphaSet(this Color c, float v)
    {
        c.a = v;
        c.a = ValueControl.Lock(c.a, 0f, 1f);
        return c;
    }
    public static Color AlphaUp(this Color c, float up)
    {
        c.a += up;
        c.a = ValueControl.Lock(c.a, 0f, 1f);
        return c;
    }
    #region ColorFeature
    public static class ColorControl
    {
        public static Color MoveTowards(Color From, Color To, float ChangeSpeed)
        {
            return Vector4.MoveTowards(From, To, ChangeSpeed);
        }
    }
    #endregion
    #region 圖片操作部份
    public class TextureCreate
    {
        public static Texture2D GetGradually(Color a, Color b, geometry.PixelSize Size)
        {
            Texture2D Result = new Texture2D(Size.x, Size.y);
            Color[] GetColor = new Color[Size.x * Size.y];
            for (int i = 0; i < Size.x; i++)
                for (int j = 0; j < Size.y; j++)
                {
                    // Row-major index. t is i/width, so with width 4 the columns get 0, .25, .5
                    // and .75, and b itself is never reached.
                    GetColor[i + j * Size.x] = Color.Lerp(a, b, i / (float)Size.x);
                }
            Result.SetPixels(GetColor);
            Result.Apply();
            return Result;
        }
    }
    #endregion
}
