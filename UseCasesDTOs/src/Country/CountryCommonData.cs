/*
 * Editable country fields, a description and an abbreviation, shared by select and update.
 */
using System.ComponentModel.DataAnnotations;

namespace UseCasesDTOs.Country
{
    public class CountryCommonData
    {
        public string? Description { get; set; }
        public string? Abbrev { get; set; }
    }
}
