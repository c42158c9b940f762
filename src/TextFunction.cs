using System.Linq;

/// <summary>
/// Sets text in vertical columns read from the right.
/// </summary>
public static class TextFunction
{
    /// <summary>
    /// "a\nb" gives "b\na".
    /// </summary>
    public static string LineReverse(string r)
    {
        return string.Join("\n", r.Split('\n').Reverse());
    }

    /// <summary>
    /// Row i holds character i of each line, a space where a line is shorter: "ab\nc" gives "ac\nb ".
    /// </summary>
    public static string LineToCarry(string r)
    {
        string[] lines = r.Split('\n');
        int rows = lines.Max(l => l.Length);
        return string.Join("\n", Enumerable.Range(0, rows).Select(i => new string(lines.Select(l => i < l.Length ? l[i] : ' ').ToArray())));
    }
}
