/*
 * Generic ref helpers for a one-way copy, a swap and a null fallback.
 */
using System;
using UnityEngine;

public class basic
{
    //objLeft與objRight傳東西 1表示objRight給objLeft -1表示objLeft給objRight
    public static void Give<T>(ref T objLeft, ref T objRight, int ThrowDirection)
    {
        // -1 copies left into right and 1 copies right into left; any other value leaves both
        // unchanged.
        switch (ThrowDirection)
        {
            case -1:
                objRight = objLeft;
                break;
            case 1:
                objLeft = objRight;
                break;
        }
    }
    //兩個物件交換位置
    //RefMethodCanNotBeNotified 參考方法不能用在麵板事件
    //勾選ref後，listener只能選 Dynamic Param （這個名詞實在很詭異，感覺超難的名稱）
    public static void Swap<T>(ref T objLeft, ref T objRight)
    {
        T temp = objLeft;
        objLeft = objRight;
        objRight = temp;
    }
    public static T DontNull<T>(T obj, Func<T> ifNull)
    {
        // For a value-type T this is never true, so ifNull only runs for null references.
        if (obj == null)
            return ifNull();
        else
            return obj;
    }
}
