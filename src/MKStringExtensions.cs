/*
 * Small string helpers that left-pad an int with zeros and find the first index of a string in a
 * list or an array.
 */
using System.Collections.Generic;

public class MKStringExtensions {
    /// <summary>
    /// Adds zeros on the left until the length reaches len, so 7 with len 3 gives "007"; numbers
    /// that are already long enough are left as they are.
    /// </summary>
    public static string intToString(int value, int len) {
        string result = string.Empty + value;

        while (result.Length < len) {
            result = "0" + result;
        }

        return result;
    }

    /// <summary>
    /// Returns the first matching index, or -1 when there is none; null entries never match, and
    /// value must not be null because Equals is called on it.
    /// </summary>
    public static int getStringIndex(List<string> strings, string value)
    {
        for (var i = 0; i < strings.Count; i++)
        {
            if (value.Equals(strings[i]))
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// The same search as the list overload, over an array.
    /// </summary>
    public static int getStringIndex(string[] strings, string value)
    {
        for (var i = 0; i < strings.Length; i++)
        {
            if (value.Equals(strings[i]))
            {
                return i;
            }
        }

        return -1;
    }
}
