/*
 * Static numeric helpers. They clamp a value into a range and wrap or reflect it into bounds, with
 * LoopGuard limiting the loops. They also take absolute values, step a value toward a target
 * without overshooting, and compare distances and angles.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

public static class ValueControl
{
    public static bool Range(float v, float min, float max)
    {
        // Both bounds are inclusive.
        return v >= min && v <= max;
    }
    /// <summary>
    /// 內滿無外溢，鎖定值域01 內部.ok
    /// 測試跑過
    /// </summary>
    public static float Lock01no1(float v)
    {
        // Clamps to just below 1, so the result is never exactly 1, while Lock01 allows 1.
        return Lock(v, 0, 0.99999994f);
    }
    /// <summary>
    /// 內滿無外溢，鎖定值域01 內無.ok
    /// 測試跑過
    /// </summary>
    public static float Lock01(float v)
    {
        return Lock(v, 0, 1);
    }
    //簡易判斷法
    //<param name="v">主要參數</param>
    //<param name="min">最小值</param>
    public static T LockSmall<T>(T v, T min) where T : IComparable<T>
    {
        // CompareTo below zero means v is smaller than min.
        bool yes = v.CompareTo(min) < 0;
        if (yes)
        {
            return min;
        }
        return v;
    }
    public static T LockBig<T>(T v, T max) where T : IComparable<T>
    {
        bool yes = v.CompareTo(max) > 0;
        if (yes)
        {
            return max;
        }
        return v;
    }
    /// <summary>
    /// 鎖定指定值於範圍內[微軟正黑體算了]
    /// </summary>
    /// <param name="v">值</param>
    /// <param name="min">下限</param>
    /// <param name="max">上限</param>
    public static T Lock<T>(T v, T min, T max) where T : IComparable<T>
    {
        // If min exceeds max, the result is max, because the max check runs second.
        v = LockSmall(v, min);
        v = LockBig(v, max);
        return v;
    }
    //演算法
    /// <summary>
    /// 內迴路，實際測試到頭來還是最安全。
    /// 值域循還運動
    /// </summary>
    /// <param name="v">值域</param>
    /// <param name="min">下限</param>
    /// <param name="max">上限</param>
    public static float Ring(float v, float min, float max)
    {
        // The loops below count toward LoopGuard's limit, which this call resets.
        LoopGuard.SafeStart();
        float re = v;
        // The range includes both ends as whole steps. Ring(-1, 0, 9) adds 10 to give 9, and
        // Ring(12, 0, 9) subtracts 10 to give 2. Results lie in [min, max + 1).
        float range = (max - min) + 1;
        //超小
        while (re < min)
        {
            LoopGuard.LoopNoToLarge();
            re += range;
        }
        //超大
        while (re >= max + 1)
        {
            LoopGuard.LoopNoToLarge();
            re -= range;
        }
        return re;
    }
    /// <summary>
    /// 鏡像函式
    /// 非計算法，為數字映射別名，他與Ring在實際執行的時候會得到一樣的結果。
    /// 此方法尚無明確理由啟用。
    /// </summary>
    /// <param name="v">值域</param>
    /// <param name="min">下限</param>
    /// <param name="max">上限</param>
    /// <returns></returns>
    public static float Mirror(float v, float min, float max)
    {
        float nMirror = v;
        float gap = 0;
        LoopGuard.SafeStart();
        // Reflects across whichever bound was crossed. Mirror(12, 0, 10) gives 8, and Mirror(-3,
        // 0, 10) gives 3.
        while (nMirror < min || nMirror > max)
        {
            LoopGuard.LoopNoToLarge();
            if (nMirror > max) { gap = nMirror - max; }
            if (nMirror < min) { gap = nMirror - min; }
            nMirror -= 2 * gap;
        }
        return nMirror;
    }
    /// <summary>
    /// 絕對值的小遊戲
    /// </summary>
    public static float Abs(this float v)
    {
        if (v < 0)
        {
            v = -v;
        }
        return v;
    }
    /// <summary>
    /// 絕對值的小遊戲，靜態(結果傳回，參數可用變數)
    /// </summary>
    public static float AbsStatic(float v)
    {
        if (v < 0)
        {
            v = -v;
        }
        return v;
    }
    /// <summary>
    /// 絕對值的小遊戲，靜態(結果直接改變參數內容，僅能用變數且需有ref)
    /// </summary>
    public static void AbsStaticDirect(ref float v)
    {
        // Calls the extension method Abs directly.
        v = Abs(v);
    }
    /// <summary>
    /// 值飄到頭的方法，不會出界
    /// </summary>
    /// <param name="v">原值</param>
    /// <param name="speed">飄移速度</param>
    /// <param name="target">目標值</param>
    public static float Target(float v, float speed, float target)
    {
        // Moves by speed and stops at target. Target(3, 2, 4) returns 4 rather than 5. A negative
        // speed moves the value away from target.
        if (v < target)
        {
            v += speed;
            if (v > target) { v = target; }
        }
        else if (v > target)
        {
            v -= speed;
            if (v < target) { v = target; }
        }
        return v;
    }
    //判斷父式
    public static float Distance(float v1, float v2)
    {
        return Mathf.Abs(v1 - v2);
    }
    //內外判斷式
    public static float AngleSign(float MyAngle,float TargetAngle)
    {
        // DeltaAngle gives the shortest signed difference, so AngleSign(350, 10) sees +20 and
        // returns 1. Mathf.Sign also returns 1 for 0.
        return Mathf.Sign(Mathf.DeltaAngle(MyAngle,TargetAngle));
    }
}
