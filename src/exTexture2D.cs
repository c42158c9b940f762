/*
 * Copies a rectangle of pixels, counted from the bottom-left, into a new texture; origin must be
 * readable and the rectangle must lie inside it.
 */
using UnityEngine;

public static class exTexture2D
{
    public static Texture2D Cut(this Texture2D origin, geometry.PixelRect cutout)
    {
        Texture2D retTex = new Texture2D(cutout.w, cutout.h);
        Color[] setColors = origin.GetPixels(cutout.x, cutout.y, cutout.w, cutout.h);
        retTex.SetPixels(setColors);
        retTex.Apply();
        return retTex;
    }
}
