/*
 * Holds one supplier contract row of a project report: project name, region, business unit and
 * status, document and row status, supplier names, folio, document type, currency, three subtotal
 * figures, file names and descriptions, notes, a refund flag, estimated dates and delivery type.
 */
namespace UseCasesDTOs.Reports
{
    public class ProjectSupplierContractReportDto
    {
        public string ProjectName { get; set; }
        public string ProjectRegion { get; set; }
        public string ProjectBusinessUnit { get; set; }
        public string ProjectStatus { get; set; }
        public string DocumentStatus { get; set; }
        public string Status { get; set; }
        public string SupplierName { get; set; }
        public string SupplierBusinessName { get; set; }
        public string Folio { get; set; }
        public string LegalDocumentType { get; set; }
        public string CurrencyType { get; set; }
        /// <summary>
        /// Subtotal sits beside CurrencyType, while SubTotalUsd and SubTotalMxn are separate
        /// settable values. None of the three is computed here.
        /// </summary>
        public decimal Subtotal { get; set; }
        public decimal SubTotalUsd { get; set; }
        public decimal SubTotalMxn { get; set; }
        public string FilesName { get; set; }
        public string FilesDescription { get; set; }
        public string Notes { get; set; }
        public bool IsRefundable { get; set; }
        /// <summary>
        /// Both estimated dates are nullable, so a contract without planned dates carries null
        /// instead of DateTime.MinValue.
        /// </summary>
        public DateTime? EstimatedStartDate { get; set; }
        public DateTime? EstimatedEndDate { get; set; }
        public string DeliveryType { get; set; }
    }
}
