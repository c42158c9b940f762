using UnityEngine;

/// <summary>
/// Keys by Unity's key names, e.g. keyboard.DownMoment["left shift"].
/// </summary>
public class keyboard
{
    /// <summary>
    /// True only on the frame the key goes down.
    /// </summary>
    public static moment DownMoment = new moment();

    public class moment
    {
        public bool this[string name]
        {
            get
            {
                return Input.GetKeyDown(name);
            }
        }
    }
}
