/*
 * Holds the editable recognizance fields: the client business, project, business unit and currency
 * ids, an amount, a period kept as a string, and comments.
 */
namespace UseCasesDTOs.Recognizance
{
    public class RecognizanceCommonEditableData
    {
        public int ClientBusinessId { get; set; }
        public int ProjectId { get; set; }
        public int BusinessUnitId { get; set; }
        public int CurrencyTypeId { get; set; }
        public decimal Amount { get; set; }
        public string Period { get; set; }
        public string Comments { get; set; }
    }
}
