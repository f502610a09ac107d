/*
 * Editable currency fields shared by create, select and update; UsdExchange defaults to 1 rather
 * than 0.
 */
using System.ComponentModel.DataAnnotations;

namespace UseCasesDTOs.CurrencyType
{
    public class CurrencyTypeCommonEditableData
    {
        public string? Description { get; set; }
        public string? ShortDescription { get; set; }
        public decimal UsdExchange { get; set; } = 1;
    }
}
