/*
 * Compact supplier payment row that names the legal document's folio and file, with the period,
 * description, currency and a decimal amount.
 */
namespace UseCasesDTOs.ProjectSupplierPayment
{
    public class ProjectSupplierPaymentSimpleListItem
    {
        public int Id { get; set; }
        public string LegalDocumentFolio { get; set; }
        public string LegalDocumentFileName { get; set; }
        public string LegalDocumentFilePath { get; set; }
        public string Period { get; set; }
        public string Description { get; set; }
        public string CurrencyType { get; set; }
        public decimal Amount { get; set; }
    }
}
