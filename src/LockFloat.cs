/*
 * Serializable float whose setter bounds each write by mode: LockSmall uses only min, LockBig only
 * max, and LockTween both.
 */
using UnityEngine;

[System.Serializable]
public class LockFloat
{
    /// <summary>
    /// Public, and returned as is by Value's getter, so writing it directly skips the bounds.
    /// </summary>
    public float inside_v;

    public enum Mode
    {
        LockSmall, LockBig,LockTween
    }
    //always setting
    public Mode mode = Mode.LockTween;
    public float min;
    public float max=1;

    public float Value
    {
        get { return inside_v; }
        set
        {
            switch (mode)
            {
                case Mode.LockSmall:
                    inside_v = ValueControl.LockSmall(value, min);
                    break;
                case Mode.LockBig:
                    inside_v = ValueControl.LockBig(value, max);
                    break;
                case Mode.LockTween:
                    inside_v = ValueControl.Lock(value, min, max);
                    break;
                default:
                    throw new ExceptionDALLETRO(ExceptionDALLETRO.ErrorType.Exceed);
            }
        }
    }

    /// <summary>
    /// Only changes the bounds; the stored value is not bounded again until the next write to
    /// Value.
    /// </summary>
    public void SetLock(float minIn, float maxIn)
    {
        min = minIn;
        max = maxIn;
    }
}
