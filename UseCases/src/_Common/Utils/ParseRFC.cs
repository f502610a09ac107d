using System.Globalization;
using System.Text.RegularExpressions;

namespace UseCases._Common.Utils;

/// <summary>
/// Checks the form of a Mexican RFC: 3 letters (legal person) or 4 letters (natural person),
/// a yyMMdd date that exists, and a 3-character homoclave.
/// </summary>
public static class ParseRFC
{
    private static readonly Regex RfcPattern = new(@"^[A-ZÑ&]{3,4}(\d{6})[A-Z0-9]{3}$", RegexOptions.CultureInvariant);

    public static bool IsValidRFC(string? rfc)
    {
        if (string.IsNullOrWhiteSpace(rfc))
            return false;

        var match = RfcPattern.Match(rfc.Trim().ToUpperInvariant());
        return match.Success
            && DateTime.TryParseExact(match.Groups[1].Value, "yyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
    }
}
