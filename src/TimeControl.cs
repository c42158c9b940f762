/*
 * Keeps a game clock, MyTime, that advances, halts or runs backwards according to myTimeState. It
 * only moves when MyTimeUpdate is called, so the caller must call it once per frame; total is
 * plain Time.time and ignores the state.
 */
using UnityEngine;

public static class TimeControl
{
    public enum MyTimeState
    {
        Playing, Stop, Back
    }

    /// <summary>
    /// Defaults to Playing, the first enum member.
    /// </summary>
    public static MyTimeState myTimeState;
    public static float MyTime = 0;

    public static float total
    {
        get { return Time.time; }
    }
    public static float delta
    {
        get
        {
            float Result;
            switch (myTimeState)
            {
                case MyTimeState.Playing:
                    Result = Time.deltaTime;
                    break;
                case MyTimeState.Stop:
                    Result = 0;
                    break;
                case MyTimeState.Back:
                    Result = -Time.deltaTime;
                    break;
                default:
                    throw new ExceptionDALLETRO(ExceptionDALLETRO.ErrorType.Imposible);
            }
            return Result;
        }
    }
    public static void ResetMyTime()
    {
        MyTime = 0;
    }
    public static void MyTimeUpdate()
    {
        MyTime += delta;
    }
    public static string MyTimeText
    {
        // Two decimals, e.g. 3.14159 becomes "3.14".
        get { return MyTime.ToString("0.00"); }
    }
    public static void print()
    {
        Debug.Log("MyTime:" + MyTimeText);
    }
}
