/*
 * Rect and Vector2 conversion helpers, an eight-way Direction enum, and integer pixel wrappers
 * built by casting floats.
 */
using UnityEngine;

public class geometry
{
    /// <summary>
    /// Listed clockwise from the top-left corner.
    /// </summary>
    public enum Direction
    {
        LeftUp,
        Up,
        RightUp,
        Right,
        RightDown,
        Down,
        DownLeft,
        Left,
    }
    //語法上的
    static public Rect CreateRectByVector(Vector2 Position, Vector2 Size)
    {
        return new Rect(Position.x, Position.y, Size.x, Size.y);
    }
    static public Vector2 GetLocation(Rect Bound)
    {
        return new Vector2(Bound.x, Bound.y);
    }
    static public Vector2 GetSize(Rect Bound)
    {
        return new Vector2(Bound.width, Bound.height);
    }
    //包裝型別 
    public struct PixelSize
    {
        public int x;
        public int y;
    }
    public struct PixelRect
    {
        public int x; public int y;
        public int w; public int h;
    }

    static public PixelSize ConvertToPixel(Vector2 Size)
    {
        // The int cast truncates toward zero: 3.9 becomes 3 and -1.5 becomes -1.
        return new PixelSize() { x = (int)Size.x, y = (int)Size.y };
    }
    static public PixelRect ConvertToPixel(Rect Bound)
    {
        // Each field is truncated on its own, so width and height can each lose up to a pixel.
        return new PixelRect() { x = (int)Bound.x, y = (int)Bound.y, w = (int)Bound.width, h = (int)Bound.height };
    }
}
