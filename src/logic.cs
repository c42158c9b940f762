using UnityEngine;

/// <summary>
/// 邏輯使用
/// </summary>
public class logic
{
    /// <summary>
    /// 有東西進來瞬間的
    /// </summary>
    /// <param name="Old"></param>
    /// <param name="Now"></param>
    /// <returns></returns>
    static public bool MomentTrigger(bool Old,bool Now)
    {
        // True only on the step from false to true. The caller must keep last frame's value as
        // Old.
        return (!Old && Now);
    }
    /// <summary>
    /// 多與
    /// </summary>
    /// <param name="boolz"></param>
    /// <returns></returns>
    static public bool And(params bool[] boolz)
    {
        // An empty list gives true; the loop stops at the first false.
        for (int i = 0; i < boolz.Length; i++)
            if (!boolz[i])
                return false;
        return true;
    }
    static public bool Or(params bool[] boolz)
    {
        // An empty list gives false; the loop stops at the first true.
        for (int i = 0; i < boolz.Length; i++)
            if (boolz[i])
                return true;
        return false;
    }
}
