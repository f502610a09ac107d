/*
 * Flat report row for a client legal document, pairing project fields with document fields,
 * amounts and file text.
 */
namespace UseCasesDTOs.Reports
{
    /// <summary>
    /// Report row for one client legal document of a project, with the subtotal in the document currency and in the two report currencies.
    /// </summary>
    public class ProjectClientContractReportDto
    {
        public string ProjectName { get; set; }
        public string ProjectRegion { get; set; }
        public string ProjectBusinessUnit { get; set; }
        public string ProjectStatus { get; set; }
        /// <summary>
        /// DocumentStatus and Status are two separate text fields besides ProjectStatus.
        /// </summary>
        public string DocumentStatus { get; set; }
        public string Status { get; set; }
        public string ClientBusinessName { get; set; }
        public string Folio { get; set; }
        public DateTime RegisterDate { get; set; }
        public string RegisterDateFormatted { get; set; }
        public string LegalDocumentType { get; set; }
        public string CurrencyType { get; set; }
        /// <summary>
        /// Subtotal, SubTotalMxn and SubTotalUsd are independent settable decimals; nothing here
        /// converts between them, so each is set by whoever builds the row.
        /// </summary>
        public decimal Subtotal { get; set; }
        public decimal SubTotalMxn { get; set; }
        public decimal SubTotalUsd { get; set; }
        /// <summary>
        /// FilesName and FilesDescription hold the files as one string each.
        /// </summary>
        public string FilesName { get; set; }
        public string FilesDescription { get; set; }
        public bool IsRefundable { get; set; }
        public string Comments { get; set; }
        public DateTime? ScopeStartDate { get; set; }
        public string ScopeStartDateFormatted { get; set; }
        public DateTime? ScopeEndDate { get; set; }
        public string ScopeEndDateFormatted { get; set; }
        public string QPersons { get; set; }
    }
}
