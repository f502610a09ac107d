/*
 * Currency as read back, with id, status and raw update time.
 */
using System.Globalization;

namespace UseCasesDTOs.CurrencyType
{
    public class CurrencyTypeSelectData : CurrencyTypeCommonEditableData
    {
        public int Id { get; set; }
        public DateTime LastUpdate { get; set; }
        /// <summary>
        /// Day, abbreviated month and four-digit year under es-US culture, then uppercased.
        /// </summary>
        public string LastUpdateFormatted => LastUpdate.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper();

        public byte StatusId { get; set; }
        public string? Status { get; set; }
    }
}
