/*
 * Logging helpers. ShowArray joins the array's elements into one line. isNull logs the result
 * either way, while WarnNull logs only when the object is null.
 */
using UnityEngine;
using System.Text;

public class report
{
    public static void ShowArray<T>(T[] arr)
    {
        StringBuilder sb = new StringBuilder();
        foreach (T m in arr)
        {
            sb.Append(m.ToString());
            // Each element is followed by a comma, so {1, 2} logs "1,2,".
            sb.Append(',');
        }
        Debug.Log(sb.ToString());
    }

    public static bool isNull(System.Object obj)
    {
        bool yes = obj == null;
        if (yes)
        {
            Debug.Log("Null");
        }
        else
        {
            Debug.Log("["+obj.ToString()+"]有值");
        }
        return yes;
    }
    public static bool WarnNull(System.Object obj)
    {
        bool isNull = obj == null;
        if (isNull)
        {
            Debug.Log("Null");
        }
        return isNull;
    }
}
