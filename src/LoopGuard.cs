/*
 * A shared static counter. SafeStart resets it, and LoopNoToLarge throws on its 10001st call after
 * a reset.
 */
using UnityEngine;

public class LoopGuard
{
    const int max = 10000;
    static int count;
    public static void SafeStart(){
        count = 0;
    }
    public static void LoopNoToLarge(){
        if( (count+=1) > max ){
            throw(new UnityException("超過安全範圍的迴圈!"));
        }
    }
}
