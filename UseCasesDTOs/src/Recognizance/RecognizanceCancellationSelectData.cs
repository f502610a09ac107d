/*
 * Adds display data to the editable cancellation fields: the period, project id and name,
 * currency, original amount, business unit, client business and status.
 */
namespace UseCasesDTOs.Recognizance
{
    public class RecognizanceCancellationSelectData : RecognizanceCancellationCommonEditableData
    {
        public string Period { get; set; }

        public string ProjectName { get; set; }
        public int ProjectId { get; set; }
        public string CurrencyType { get; set; }
        public decimal OriginalAmount { get; set; }
        public string BusinessUnitName { get; set; }
        public string ClientBusiness { get; set; }
        public string Status { get; set; }
        public byte StatusId { get; set; }
    }
}
