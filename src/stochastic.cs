/*
 * Random helpers built on UnityEngine.Random: probability tests, bounded ints and decimals, random
 * picks and draws without repeats, and points in or on circles and spheres.
 */
using UnityEngine;
using System.Collections.Generic;

//using基本框架
public class stochastic
{
    //Range的部份
    public static float MultiplyNearOne()
    {
        return Random.Range(0f, 1f);
    }
    //Probability的部份
    public static bool Probability(float TrueProbability)
    {
        // Compares against a uniform sample in 0..1: probability 0 never passes, and 0.25 passes
        // about a quarter of the time.
        if (TrueProbability > MultiplyNearOne())
            return true;
        return false;
    }
    public static bool YesOrNo()
    {
        return Probability(0.5f);
    }
    //小數的部份
    public static float DotValue(float from, float to)
    {
        float DotLevel = 10000;
        float Result = DotValue(from, to, DotLevel);
        return Result;
    }
    public static float DotValue(float from, float to, float DotLevel)
    {
        // Scales both ends to ints, picks an int and scales back: 0.5 to 1.5 with 10000 gives
        // steps of 0.0001 that include both ends, and any further digits are truncated.
        float Result = Value((int)(from * DotLevel), (int)(to * DotLevel)) / DotLevel;
        return Result;
    }

    /// <summary>
    /// 包含下限但不包含上限 會得到 0 或 0.0001或.99 或 .9也可能得到 1
    /// </summary>
    /// <param name="min"></param>
    /// <param name="noIncludeMax"></param>
    /// <returns></returns>
    public static float DotValueNearTop(float min, float noIncludeMax)
    {
        return Random.Range(min, noIncludeMax);
    }

    public static float Angle360()
    {
        return DotValueNearTop(0f, 360f);
    }
    //int的部份
    public static int Value(int from, int to)
    {
        // Reversed bounds are swapped, so Value(3,1) acts like Value(1,3).
        if (to == from)
            return to;
        if (from > to)
            basic.Swap(ref from, ref to);
        // Unity's int Random.Range excludes its max, so the +1 makes to inclusive: Value(1,3)
        // yields 1, 2 or 3.
        int Result = Random.Range(from, to + 1);
        return Result;
    }
    public static int PostiveOrNegative()
    {
        if (YesOrNo())
            return 1;
        return -1;
    }
    public static int PostiveOrNegativeOrZero()
    {
        return Value(-1, 1);
    }
    /// <summary>
    /// Returns 0 to Length - 1, an index into a collection of that size.
    /// </summary>
    public static int InValue(int Length)
    {
        return Random.Range(0, Length);
    }
    public static T Child<T>(List<T> Arr)
    {
        return Arr[InValue(Arr.Count)];
    }
    public static T Child<T>(params T[] Arr)
    {
        return Arr[InValue(Arr.Length)];
    }
    /// <summary>
    /// 回傳打亂順序的陣列
    /// </summary>
    /// <param name="Arr"></param>
    /// <returns></returns>
    public static T[] MassArray<T>(List<T> Arr)
    {
        return NoSameChild(Arr, Arr.Count);
    }
    public static T[] MassArray<T>(T[] Arr)
    {
        return NoSameChild(Arr, Arr.Length);
    }
    public static T[] NoSameChild<T>(List<T> Arr, int WantDifferentChildCount)
    {
        return NoSameChild(Arr.ToArray(), WantDifferentChildCount);
    }
    /// <summary>
    /// Draws from a copy without putting items back, so positions don't repeat, though equal values
    /// in Arr still can. The count must not exceed Arr's length, and Arr itself is left unchanged.
    /// </summary>
    public static T[] NoSameChild<T>(T[] Arr, int WantDifferentChildCount)
    {
        List<T> tempList = new List<T>();
        tempList.AddRange(Arr);
        T[] Result = new T[WantDifferentChildCount];
        for (int i = 0; i < Result.Length; i++)
        {
            int TempIndex = InValue(tempList.Count);
            Result[i] = tempList[TempIndex];
            tempList.RemoveAt(TempIndex);
        }
        return Result;
    }
    //Vector的部份
    //2D
    /// <summary>
    /// 圓內亂數
    /// </summary>
    /// <returns></returns>
    public static Vector2 Cicle(float Length)
    {
        return Random.insideUnitCircle * Length;
    }
    /// <summary>
    /// 圓周上
    /// </summary>
    /// <returns></returns>
    public static Vector2 CicleRing(float Length)
    {
        // Angle 0 points up, as in VectorHelper.
        return VectorHelper.CreateVector2DByRotateAndLength(Angle360(), Length);
    }
    //3D
    /// <summary>
    /// 球內亂數
    /// </summary>
    /// <returns></returns>
    public static Vector3 Ball(float Lenth)
    {
        return Random.insideUnitSphere * Lenth;
    }
    /// <summary>
    /// 球表面亂數
    /// </summary>
    /// <returns></returns>
    public static Vector3 BallRing(float Lenth)
    {
        // Scales a point inside the ball out to its surface.
        return Ball(Lenth).SetLength(Lenth);
    }
}
