using BELROREN.Domain.POCOEntities._OwnedEntities;

namespace BELROREN.Domain._Common.Extensions
{
    public static class AddressExtensions
    {
        public static string GetString(this Address address)
        {
            // Interior number and district are dropped together with their separators when null or
            // whitespace; for example, Int "4B" adds " Int. 4B".
            var intNum = string.IsNullOrWhiteSpace(address.Int) ? string.Empty : $" Int. {address.Int}";
            var district = string.IsNullOrWhiteSpace(address.District) ? string.Empty : $", {address.District}";

            // A null Country gives an empty abbreviation, which leaves a double space before the
            // zip code.
            return $"{address.Street} {address.Ext}{intNum}{district}. {address.City}, {address.State}. {address.Country?.Abbrev} {address.ZipCode}";
        }

        public static string GetLine1String(this Address address)
        {
            var intNum = string.IsNullOrWhiteSpace(address.Int) ? string.Empty : $" Int. {address.Int}";
            var district = string.IsNullOrWhiteSpace(address.District) ? string.Empty : $", {address.District}";

            return $"{address.Street} {address.Ext}{intNum}{district}";
        }

        public static string GetLine2String(this Address address)
        {
            return $"{address.City}, {address.State}. {address.Country?.Abbrev} {address.ZipCode}";
        }
    }
}
