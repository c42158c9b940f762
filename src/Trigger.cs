/*
 * Small polling helpers: a timer that fires at a Time.time deadline, a holder that compares each
 * value with the last one, and a counter that fires after a set number of steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// 只是載點處理啦QQ 因為巢狀太窘了
/// </summary>
public static class Trigger
{
    [Serializable]
    public class Time
    {
        /// <summary>
        /// Absolute deadline in Time.time seconds; it starts at 0, so it reads as already due until
        /// the first RefreshTrigger.
        /// </summary>
        public float ToTriggerTime;//要予的時間
        public bool AutoRefresh = true;
        public float Cycle = 1;
        //以下是額外增加的趣味性能
        //因為20160717通常會是有關時間狀態所以可能Cycle會自己被改變 會這樣做的話就會變成可替換式觸發

        public void RefreshTrigger()
        {
            // Measured from now, not from the old deadline: with Cycle 1 and a poll at 5.2, the
            // next deadline is 6.2.
            ToTriggerTime = TimeControl.total + Cycle;
        }
        /// <summary>
        /// 瞬間的觸發 觸發過後「自動刷新」
        /// </summary>
        /// <returns></returns>
        public bool Trigger()
        {
            if (ReadIsTrigger)
            {
                if (AutoRefresh)
                    RefreshTrigger();
                return true;
            }
            return false;
        }
        public bool ReadIsTrigger
        {
            get { return TimeControl.total >= ToTriggerTime; }
        }
    }

    /// <summary>
    /// 用於網路的接收端 接收才有真值否則都是一直為舊的值
    /// </summary>
    /// <typeparam name="T"></typeparam>
	[Serializable]
    public class State<T> where T : IEqualityComparer<T>
    {
        T old = default(T);
        /// <summary>
        /// 假設沒加入過任何值
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool SetAndCheckChange(T t)
        {
            // Result is true when t equals the previous value, meaning no change; the first call
            // compares with default(T).
            bool Result = Equals(old, t);//1參數是隱含 0 1 正確的
            old = t;
            return Result;
        }
    }

    [Serializable]
    public class Count
    {
        public float NowCount = 0;
        public bool AutoReset = true;
        public float IfCountUpTarget = 3;

        public void ResetCountFromZero()
        {
            NowCount = 0;
        }
        public bool AddOneAndCheckCompleted()
        {
            NowCount += 1;
            // With a target of 3 the third call returns true; without AutoReset every later call
            // returns true as well.
            if (NowCount >= IfCountUpTarget)
            {
                if (AutoReset)
                    ResetCountFromZero();
                return true;
            }
            return false;
        }
    }
}
