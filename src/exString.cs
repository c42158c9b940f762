/// <summary>
/// String extensions for counting, removing, bounded substrings and collapsing repeated spaces.
/// </summary>
public static class exString
{
    /// <summary>
    /// 請勿用在unity物件的名字
    /// </summary>
    /// <param name="r"></param>
    /// <param name="FindWord"></param>
    public static int CountOccurrences(this string r, string FindWord)
    {
        // The length removed divided by the word length: "abcab" with "ab" gives (5 - 1) / 2 = 2.
        return (r.Length - r.Kill(FindWord).Length) / FindWord.Length;
    }
    public static string Kill(this string r, string kill)
    {
        return r.Replace(kill, string.Empty);
    }
    public static string SubStringInLength(this string r, int Start, int Length)
    {
        Start = ValueControl.Lock(Start, 0, r.Length);
        Length = ValueControl.Lock(Length, 0, r.Length - Start);
        return r.Substring(Start, Length);
    }
    public static string SubStringBetween(this string r, int Start, int To)
    {
        // To is exclusive: "hello" from 1 to 3 gives "el".
        return r.SubStringInLength(Start, To - Start);
    }
    public static string OnlyOneSpace(this string r)
    {
        int Redo = 0;
        // Repeats until a pass finds no double space, so four spaces become two and then one.
        do
        {
            Redo = r.IndexOf("  ");
            r = r.Replace("  ", " ");
        } while (Redo != -1);
        return r;
    }
}
