/*
 * Update payload: country description and abbreviation plus the row Id.
 */
namespace UseCasesDTOs.Country
{
    public class CountryUpdateData : CountryCommonData
    {
        public int Id { get; set; }
    }
}
