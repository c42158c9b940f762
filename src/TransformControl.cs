/*
 * Moves Subject every frame. It detects whether a 2D or 3D rigidbody is attached and turns the
 * pressed keys into a direction. It flattens that direction when moveDimesion is TwoD and can
 * normalize it. PlayerInput moves by translation or rigidbody velocity. Follow and Away instead
 * move toward or away from Target, and both fall back to Disable when Target is missing.
 */
using System;
using UnityEngine;
using t = TimeControl;

public class TransformControl : MonoBehaviour
{

    #region 按鈕
    /// <summary>
    /// Key names that are read through keyboard.DownMoment on each PlayerInput frame.
    /// </summary>
    public string XRight = "d";
    public string XLeft = "a";
    public string YUp = "w";
    public string YDown = "s";
    public string ZInto = "left shift";
    public string ZOut = "space";

    #endregion
    #region 控制
    bool XRightOn = false;
    bool XLeftOn = false;
    bool YUpOn = false;
    bool YDownOn = false;
    bool ZIntoOn = false;
    bool ZOutOn = false;
    #endregion
    #region 枚舉
    public enum Dimension { TwoD, ThreeD }
    public enum GoMode { StandardLength, Simple }
    public enum MoveType { Translate, SmoothTranslate, Rigid }
    public enum ControlType { PlayerInput, Follow, Away, Disable }
    #endregion

    #region 維度
    /// <summary>
    /// Detected from the attached rigidbody every frame and read only by RigidMove. moveDimesion is
    /// the choice set in the Inspector, used for flattening and the Translate modes.
    /// </summary>
    Dimension dimension;
    public Dimension moveDimesion;
    #endregion


    public ControlType controleType;

    //自動模式下的目標
    public Transform Target;
    public MoveType moveType;


    //值:移動速度
    public float Speed = 10;
    public Transform Subject;

    public GoMode goMode = GoMode.Simple;

    public bool Auto
    {
        get
        {
            return controleType == ControlType.Follow || controleType == ControlType.Away;
        }
    }

    // Use this for initialization
    void Start()
    {
        if( !Subject ){
            Subject = transform;
        }
    }
    /// <summary>
    /// SmoothDamp's per-axis velocity, carried between frames.
    /// </summary>
    Vector3 smoothVelocity = default(Vector3);
    public float SmoothTime = 0.3f;

    // Update is called once per frame
    void Update()
    {
        #region 2D與3D自動偵測

        // When both rigidbody kinds are present, ThreeD wins because it is checked second.
        if (GetComponent<Rigidbody2D>())
        {
            dimension = Dimension.TwoD;
        }
        if (GetComponent<Rigidbody>())
        {
            dimension = Dimension.ThreeD;
        }

        #endregion

        #region 當找不到目標時，讓控制異常狀態
        // Nothing switches the type back, so the control stays Disable after this even if Target
        // is later set.
        if (Auto && !Target)
        {
            controleType = ControlType.Disable;
        }
        #endregion
        #region 控制方向
        Vector3 Go = Vector3.zero;
        Go = GetMoveCommand(Go);
        #endregion
        #region 動態到ㄅ元

        switch (moveDimesion)
        {
            case Dimension.TwoD:
                // Casting to Vector2 and back drops z, so (1, 0, 1) becomes (1, 0, 0).
                Go = (Vector2)Go;
                break;
            case Dimension.ThreeD:
                break;
        }
        #endregion
        #region 方向的模式
        switch (goMode)
        {
            case GoMode.Simple:
                break;
            case GoMode.StandardLength:
                // The zero check skips normalizing a vector with no length. A diagonal (1, 1, 0)
                // becomes about (0.707, 0.707, 0), which keeps diagonal speed equal to straight
                // speed.
                if (Go.sqrMagnitude != 0)
                {
                    Go.Normalize();
                }
                break;
        }
        #endregion
        #region 決定最終的移動速度
        float realSpeed = Speed;
        switch (controleType)
        {
            case ControlType.PlayerInput:
                switch (moveType)
                {
                    case MoveType.Rigid:
                        // This sets the velocity in units per second, so no delta scaling is
                        // applied.
                        RigidMove(Go, realSpeed);
                        break;
                    case MoveType.Translate:
                        // Translate works in Subject's local space by default. With Speed 10,
                        // t.delta 0.02 and Go (1, 0, 0), Subject moves 0.2 units.
                        Subject.Translate(Go * realSpeed * t.delta);
                        break;
                }
                break;
            case ControlType.Follow:
                realSpeed = Speed;
                break;
            case ControlType.Away:
                // A negative speed reverses the automatic movement below, so Away backs off from
                // Target.
                realSpeed = -Speed;
                break;
            case ControlType.Disable:
                break;
        }
        #endregion


        #region 自動
        if (Auto)
        {
            switch (moveType)
            {
                case MoveType.Rigid:
                    // Moves along the direction to Target; with Away's negative speed, the
                    // velocity points away from it.
                    RigidMove((Target.position - Subject.position).normalized, realSpeed);
                    break;
                case MoveType.Translate:


                    // Each axis steps on its own through ValueControl.Target, so the path is not a
                    // straight line. With a step of 1, x = 0 and target x = 5, Follow gives 1 and
                    // Away gives -1. An axis already equal to the target stays put.
                    realSpeed *= t.delta;
                    switch (moveDimesion)
                    {
                        case Dimension.TwoD:
                            // TwoD leaves z untouched.
                            Subject.position = new Vector3(ValueControl.Target(Subject.position.x, realSpeed, Target.position.x), ValueControl.Target(Subject.position.y, realSpeed, Target.position.y), Subject.position.z);
                            break;
                        case Dimension.ThreeD:
                            Subject.position = new Vector3(ValueControl.Target(Subject.position.x, realSpeed, Target.position.x), ValueControl.Target(Subject.position.y, realSpeed, Target.position.y), ValueControl.Target(Subject.position.z, realSpeed, Target.position.z));
                            break;
                    }
                    break;
                case MoveType.SmoothTranslate:
                    // SmoothDamp ignores realSpeed; SmoothTime and the velocity stored in
                    // smoothVelocity set the pace.
                    realSpeed *= t.delta;
                    switch (moveDimesion)
                    {
                        case Dimension.TwoD:
                            Subject.position = new Vector3(Mathf.SmoothDamp(Subject.position.x, Target.position.x, ref smoothVelocity.x, SmoothTime), Mathf.SmoothDamp(Subject.position.y, Target.position.y, ref smoothVelocity.y, SmoothTime), Subject.position.z);
                            break;
                        case Dimension.ThreeD:
                            Subject.position = new Vector3(Mathf.SmoothDamp(Subject.position.x, Target.position.x, ref smoothVelocity.x, SmoothTime), Mathf.SmoothDamp(Subject.position.y, Target.position.y, ref smoothVelocity.y, SmoothTime), Mathf.SmoothDamp(Subject.position.z, Target.position.z, ref smoothVelocity.z, SmoothTime));
                            break;
                    }
                    break;
            }
        }
        #endregion
    }

    /// <summary>
    /// Reads the rigidbody on this GameObject, not on Subject, and returns Go unchanged.
    /// </summary>
    Vector3 RigidMove(Vector3 Go, float nSpeed)
    {
        switch (dimension)
        {
            case Dimension.TwoD:
                GetComponent<Rigidbody2D>().velocity = Go * nSpeed;
                break;
            case Dimension.ThreeD:
                GetComponent<Rigidbody>().velocity = Go * nSpeed;
                break;
        }
        return Go;
    }

    private Vector3 GetMoveCommand(Vector3 Go)
    {
        // The flags must be refreshed before the direction is built from them.
        OnHandle();
        Go = SetRealMoveDirection(Go);
        return Go;
    }

    private Vector3 SetRealMoveDirection(Vector3 Go)
    {
        // Each axis becomes +1, -1 or 0, and pressing both opposing keys gives 0.
        Go.x = (XRightOn ? 1 : 0) - (XLeftOn ? 1 : 0);
        Go.y = (YUpOn ? 1 : 0) - (YDownOn ? 1 : 0);
        Go.z = (ZIntoOn ? 1 : 0) - (ZOutOn ? 1 : 0);
        return Go;
    }

    private void OnHandle()
    {
        #region 事件檢視
        // Only PlayerInput refreshes the flags. Other types keep the last values set.
        switch (controleType)
        {
            case ControlType.PlayerInput:
                XRightOn = keyboard.DownMoment[XRight];
                XLeftOn = keyboard.DownMoment[XLeft];
                YUpOn = keyboard.DownMoment[YUp];
                YDownOn = keyboard.DownMoment[YDown];
                ZIntoOn = keyboard.DownMoment[ZInto];
                ZOutOn = keyboard.DownMoment[ZOut];
                break;

            case ControlType.Disable:
                break;
        }
        #endregion
    }

}
