/*
 * Holds one recognized-amount row for listing: the amount with its currency name, the period and
 * date as strings, the business unit and client business names, and the status text beside its
 * numeric id.
 */
namespace UseCasesDTOs.Recognizance
{
    public class RecognizanceAdvancedListItem
    {
        public int Id { get; set; }
        public string ProjectName { get; set; }
        public string CurrencyType { get; set; }
        public decimal Amount { get; set; }
        public string Period { get; set; }
        public string BusinessUnitName { get; set; }
        public string ClientBusiness { get; set; }
        public string Date { get; set; }
        public string Status { get; set; }
        public byte StatusId { get; set; }
    }
}
