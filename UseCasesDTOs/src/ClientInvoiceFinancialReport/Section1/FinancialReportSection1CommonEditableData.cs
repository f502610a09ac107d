/*
 * Editable fields of a section-one financial report row: a description and integer ids for
 * business unit, project and client payment.
 */
using System.ComponentModel.DataAnnotations;

namespace UseCasesDTOs.ClientInvoiceFinancialReport.Section1
{
    public class FinancialReportSection1CommonEditableData
    {
        public string? Description { get; set; }
        public int BusinessUnitId { get; set; }
        public int ProjectId { get; set; }
        public int ClientPaymentId { get; set; }

    }
}
