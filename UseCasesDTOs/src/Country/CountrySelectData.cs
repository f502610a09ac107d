/*
 * Country as read: common fields plus id, status text and byte.
 */
namespace UseCasesDTOs.Country
{
    public class CountrySelectData : CountryCommonData
    {
        public int Id { get; set; }
        public string? Status { get; set; }
        public byte StatusId { get; set; }
    }
}
