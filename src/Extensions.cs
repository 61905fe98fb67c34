/*
 * Splits strings on one separator character, either plainly or with a quotation character that
 * lets a token hold the separator; both versions walk the string once and flush a buffer at each
 * active separator.
 */
using System.Runtime.CompilerServices;


namespace Think.Edifact.Parser;

public static class Extensions
{
    /// <summary>
    /// Splits string by separator
    /// </summary>
    /// <param name="str">The string</param>
    /// <param name="sep">The separator</param>
    /// <returns></returns>
    public static string[] Tokenize(this string str, char sep)
    {
        var result = new List<string>();
        var current = new System.Text.StringBuilder();

        foreach (char c in str)
        {
            if (c == sep)
            {
                result.Add(current.ToString());
                current.Length = 0;
            }
            else
            {
                current.Append(c);
            }
        }

        // A trailing separator gives no empty last token and an empty input gives an empty array,
        // while inner gaps survive: "A++B" gives A, empty, B.
        if (current.Length != 0)
        {
            result.Add(current.ToString());
        }

        return [.. result];
    }

    /// <summary>
    /// Splits string by separator with quotation mark
    /// </summary>
    /// <param name="str">The string</param>
    /// <param name="sep">The separator</param>
    /// <param name="quot">The quotation mark</param>
    /// <returns></returns>
    public static string[] Tokenize(this string str, char sep, char quot)
    {
        var result      = new List<string>();
        bool withQuot   = false;
        var current     = new System.Text.StringBuilder();

        for (int i = 0; i < str.Length; i++)
        {
            if (str[i] == quot)
            {
                // A quote opens quoting only at the start of a token and is dropped; a quote
                // elsewhere outside quoting is kept as text.
                if (current.Length == 0 && !withQuot)
                {
                    withQuot = true;
                    continue;
                }
                else
                {
                    // Quoting ends only at a quote followed by the separator or the end of the
                    // string, so with '+' and '"' the text "a+b"+c gives a+b and c.
                    if (withQuot && (str.Length == i + 1 || str[i + 1] == sep))
                    {
                        withQuot = false;
                        continue;
                    }
                }
            }

            if (str[i] == sep && !withQuot)
            {
                result.Add(current.ToString());
                current.Length = 0;
            }
            else
            {
                current.Append(str[i]);
            }
        }

        if (current.Length != 0)
        {
            result.Add(current.ToString());
        }

        return [.. result];
    }
}
