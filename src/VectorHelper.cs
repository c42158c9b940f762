/*
 * 2D direction helpers in which angle 0 points up (0,1) and positive angles turn counterclockwise.
 * GetDirectionUnit(GetZRotationAngle(d)) gives d normalized, and the other methods build on these
 * two.
 */
using UnityEngine;

public static class VectorHelper
{
    public static Vector2 SetLength(this Vector2 target, float length)
    {
        // A zero vector normalizes to zero, so it stays zero whatever length is asked for.
        return target.normalized * length;
    }
    public static Vector3 SetLength(this Vector3 target, float length)
    {
        return target.normalized * length;
    }


    public static float GetZRotationAngle(Vector2 Direction)
    {
        // The -90 makes up (0,1) give 0, matching GetDirectionUnit, so right (1,0) gives -90.
        float angle = -90 + Mathf.Rad2Deg * Mathf.Atan2(Direction.y, Direction.x);//公式
        return angle;
    }
    /// <summary>
    /// 長度為1的方向向量 0度朝上
    /// </summary>

    public static Vector2 GetDirectionUnit(float zAngle)
    {
        // Example: zAngle 90 gives 180 degrees, so cos -1 and sin 0 yield (-1,0), pointing left.
        float angle = zAngle + 90;//0度朝上
        angle *= Mathf.PI / 180;//角度轉弧度
        float x = Mathf.Cos(angle);//公式
        float y = Mathf.Sin(angle);//公式
        return new Vector2(x, y);
    }
    public static Vector2 SetDirection(this Vector2 target, float zAngle)
    {
        return CreateVector2DByRotateAndLength(zAngle, target.magnitude);
    }

    public static Vector2 CreateVector2DByRotateAndLength(float zAngle, float Length)
    {
        return GetDirectionUnit(zAngle).SetLength(Length);
    }
    public static Quaternion GetZRotateQuternin(Vector2 Direction)
    {
        // Rotating by this angle about z turns an object's up axis onto Direction.
        return Quaternion.AngleAxis(GetZRotationAngle(Direction), Vector3.forward);
    }
}
