/*
 * Truncate returns null for null input, otherwise the first min(length, str.Length) characters.
 * For example, "abcdef" with 3 gives "abc", and "ab" with 5 gives "ab".
 */
using System;

namespace BELROREN.Domain._Common.Extensions;

public static class StringExtensions
{        
    public static string? Truncate(this string? str, int length)
    {
        // A negative length throws before the null check, even when str is null.
        if (length < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(length), "Length must be >= 0");
        }

        return str == null ? null : str[..Math.Min(str.Length, length)];
    }
}
