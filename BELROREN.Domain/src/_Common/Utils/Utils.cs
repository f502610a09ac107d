/*
 * Hashes text to Base64 SHA-1 and looks up exchange rates in a currency history as of a yyyyMM
 * period.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Security.Cryptography;
using System.Text;

namespace BELROREN.Domain._Common.Utils;

public static class Utils
{
    public static string HashString(string clearText)
    {
        var data = Encoding.UTF8.GetBytes(clearText);
        SHA1 sha1 = SHA1.Create();
        string hashed = Convert.ToBase64String(sha1.ComputeHash(data));
        sha1.Clear();
        return hashed;
    }

    internal static (decimal usd, decimal mxn) GetExchange(List<CurrencyTypeHistory> currencyTypeList, string currencyCode, string period)
    {
        // A null or empty history gives (0, 1).
        if (currencyTypeList == null || !currencyTypeList.Any())
        {
            return (0, 1);
        }

        // The first value is the requested currency's rate from its latest entry updated in or
        // before the period. For example, period 202403 keeps March 2024 entries but skips April
        // ones. USD is fixed at 1.
        var usd = currencyCode != "USD" ? currencyTypeList.Where(x => x.ShortDescription == currencyCode && !(Convert.ToInt32(x.LastUpdate.ToString("yyyyMM")) > Convert.ToInt32(period))).DefaultIfEmpty(new()).MaxBy(x => x.LastUpdate) : new() { UsdExchange = 1 };
        // The second value is the latest qualifying MXN rate, or 1 if there is none. It is the
        // same entry as the first value when the requested currency is MXN.
        var mxn = currencyCode != "MXN" ? currencyTypeList.Where(x => x.ShortDescription == "MXN" && !(Convert.ToInt32(x.LastUpdate.ToString("yyyyMM")) > Convert.ToInt32(period))).DefaultIfEmpty(new() { UsdExchange = 1 }).MaxBy(x => x.LastUpdate) : usd;

        return (usd.UsdExchange, mxn.UsdExchange);
    }

    internal static (decimal usd, decimal mxn) GetExchange(List<CurrencyTypeHistory> currencyTypeList, string currencyCode, DateTime period)
    {
        // Formats the date as yyyyMM and delegates to the string overload.
        return GetExchange(currencyTypeList, currencyCode, period.ToString("yyyyMM"));
    }
}
