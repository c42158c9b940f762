/*
 * Static accessors for one shared Transform chosen with Set. Every property and method reads or
 * writes whichever Transform was set last, so Set must run first, and any caller's Set retargets
 * every other caller. The per-axis setters rebuild the whole Vector3 because Transform returns
 * position, scale and angles as struct copies whose fields can't be assigned in place.
 */
using UnityEngine;

public class TransformControl2
{
    /// <summary>
    /// Null until Set is called; using any member before that throws NullReferenceException.
    /// </summary>
    private static Transform t;

    public static void Set(Transform tIn)
    {
        t = tIn;
    }

    #region 位置

    public static Vector3 LocalPos
    {
        get { return t.localPosition; }
        set { t.localPosition = value; }
    }
    public static float xLocalPos
    {
        get { return t.localPosition.x; }
        set { t.localPosition = new Vector3(value, t.localPosition.y, t.localPosition.z); }
    }
    public static float yLocalPos
    {
        get { return t.localPosition.y; }
        set { t.localPosition = new Vector3(t.localPosition.x, value, t.localPosition.z); }
    }
    public static float zLocalPos
    {
        get { return t.localPosition.z; }
        set { t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, value); }
    }


    /// <summary>
    /// World-space counterparts of the local properties above; with no parent they match LocalPos.
    /// </summary>
    public static Vector3 Pos
    {
        get { return t.position; }
        set { t.position = value; }
    }

    public static float xPos
    {
        get { return t.position.x; }
        set { t.position = new Vector3(value, t.position.y, t.position.z); }
    }
    public static float yPos
    {
        get { return t.position.y; }
        set { t.position = new Vector3(t.position.x, value, t.position.z); }
    }
    public static float zPos
    {
        get { return t.position.z; }
        set { t.position = new Vector3(t.position.x, t.position.y, value); }
    }
    #endregion
    #region 尺寸
    public static Vector3 LocalScale
    {
        get { return t.localScale; }
        set { t.localScale = value; }
    }
    public static float xLocalScale
    {
        get { return t.localScale.x; }
        set { t.localScale = new Vector3(value, t.localScale.y, t.localScale.z); }
    }
    public static float yLocalScale
    {
        get { return t.localScale.y; }
        set { t.localScale = new Vector3(t.localScale.x, value, t.localScale.z); }
    }
    public static float zLocalScale
    {
        get { return t.localScale.z; }
        set { t.localScale = new Vector3(t.localScale.x, t.localScale.y, value); }
    }
    #endregion
    #region 角度
    /// <summary>
    /// eulerAngles reads back normalized to 0..360, so setting one axis to -30 reads back as 330,
    /// and the per-axis setters below rebuild the other axes from those read-back values.
    /// </summary>
    public static Vector3 Angle
    {
        get { return t.eulerAngles; }
        set { t.eulerAngles = value; }
    }
    public static float xAngle
    {
        get { return t.eulerAngles.x; }
        set { t.eulerAngles = new Vector3(value, t.eulerAngles.y, t.eulerAngles.z); }
    }
    public static float yAngle
    {
        get { return t.eulerAngles.y; }
        set { t.eulerAngles = new Vector3(t.eulerAngles.x, value, t.eulerAngles.z); }
    }
    public static float zAngle
    {
        get { return t.eulerAngles.z; }
        set { t.eulerAngles = new Vector3(t.eulerAngles.x, t.eulerAngles.y, value); }
    }

    #endregion
    #region 改變坐標
    /// <summary>
    /// Moves by v along the world axes, whatever the object's rotation.
    /// </summary>
    public static void MoveInWorld(Vector3 v)
    {
        t.Translate(v, Space.World);
    }
    /// <summary>
    /// Moves by v along the object's own rotated axes.
    /// </summary>
    public static void MoveInSelf(Vector3 v)
    {
        t.Translate(v, Space.Self);
    }
    #region 旋轉
    //改變角度
    public static void RotateAngle(Vector3 v)
    {
        // Rotates by v degrees on top of the current rotation, in local space, unlike setting
        // Angle, which replaces the rotation.
        t.Rotate(v);//直接用內建的會比較簡單可以
    }
    public static void RotateZ(float zAngle)
    {
        t.Rotate(0, 0, zAngle);
    }
    #endregion
    #endregion
}
