/*
 * Coroutine wrappers that run an Action after a delay, once, or repeatedly on a MonoBehaviour
 * passed in; each routine runs only while that behaviour's object stays active. synchronouser and
 * behaviour give a shared object for this, obtained from scene and ComponentFinder.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// 調整多重程式執行
/// 使用前確認是否為該類別起跳
/// </summary>
public class synchronous
{
    static public GameObject synchronouser
    {
        get { return scene.CreateOrKeep("system/synchronouser"); }
    }
    static public MonoBehaviour behaviour
    {
        get { return ComponentFinder.Keep<MonoBehaviour>(synchronouser); }
    }

    static public void CallAfterTime(MonoBehaviour here, Action SomethingToDo, float AfterSecondToDo)
    {
        here.StartCoroutine(GoAfter(SomethingToDo, AfterSecondToDo));
    }
    static public IEnumerator GoAfter(Action SomethingToDo, float AfterSecondToDo)
    {
        // WaitForSeconds uses scaled time, so a timeScale of 0 holds the action back.
        yield return new WaitForSeconds(AfterSecondToDo);
        SomethingToDo();
    }
    //非同步呼叫-------------------
    static public void Call(MonoBehaviour here, Action SomethingToDo)
    {
        here.StartCoroutine(Go(SomethingToDo));
    }
    static public IEnumerator Go(Action SomethingToDo)
    {
        // Runs inside StartCoroutine before the first yield, so the action happens at once, not on
        // a later frame.
        SomethingToDo();
        yield return new WaitForEndOfFrame();
    }
    static public void CallLoop(MonoBehaviour here, Action SomethingToDo)
    {
        here.StartCoroutine(Loop(SomethingToDo));
    }
    static public IEnumerator Loop(Action SomethingToDo)
    {
        // Never ends by itself; it stops only when the behaviour stops its coroutines or its
        // object is deactivated or destroyed.
        while (true)
        {
            SomethingToDo();
            yield return new WaitForEndOfFrame();
        }
    }
    static public void CallLoopWithOver(MonoBehaviour here, Action SomethingToDo, Func<bool> OverCondition)
    {
        here.StartCoroutine(Loop(SomethingToDo, OverCondition));
    }
    static public IEnumerator Loop(Action SomethingToDo, Func<bool> OverCondition)
    {
        // The condition is checked before each run, so if it is already true at the start the
        // action never runs.
        while (!OverCondition())
        {
            SomethingToDo();
            yield return new WaitForEndOfFrame();
        }
    }
    static public void CallLoopTimeWithOver(MonoBehaviour here, Action SomethingToDo, Func<bool> OverCondition, float Sec)
    {
        here.StartCoroutine(LoopTime(SomethingToDo, OverCondition, Sec));
    }
    static public IEnumerator LoopTime(Action SomethingToDo, Func<bool> OverCondition, float Sec)
    {
        while (!OverCondition())
        {
            SomethingToDo();
            // With Sec 0.5 the action runs about twice per second until the condition turns true.
            yield return new WaitForSeconds(Sec);
        }
    }
}
