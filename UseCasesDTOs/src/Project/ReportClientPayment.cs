/*
 * Client payment report for one project. It has header totals split into MXN and USD columns, and
 * PaymentList holds one detail row per payment, with its dates preformatted as strings.
 */
namespace UseCasesDTOs.Project
{
    public class ReportClientPayment
    {
        public string ProjectName { get; set; }
        public string ClientName { get; set; }
        public short PaymentDue { get; set; }
        public decimal SubtotalMxn { get; set; }
        public decimal SubtotalUsd { get; set; }
        public decimal IvaMxn { get; set; }
        public decimal IvaUsd { get; set; }
        public decimal OtherTaxesMxn { get; set; }
        public decimal OtherTaxesUsd { get; set; }
        public decimal TotalMxn { get; set; }
        public decimal TotalUsd { get; set; }
        /// <summary>
        /// Billed and NotBilled are stored as separate figures; this class computes neither one
        /// from the other or from Total.
        /// </summary>
        public decimal BilledMxn { get; set; }
        public decimal BilledUsd { get; set; }
        public decimal NotBilledMxn { get; set; }
        public decimal NotBilledUsd { get; set; }
        /// <summary>
        /// Starts empty, so a project with no payments gives an empty list rather than null.
        /// </summary>
        public List<ReportClientPaymentDetail> PaymentList { get; set; } = new();
    }

    public class ReportClientPaymentDetail
    {
        public string Month { get; set; }
        public short Year { get; set; }
        public string Period { get; set; }
        public string Concept { get; set; }
        public decimal Amount { get; set; }
        public decimal Iva { get; set; }
        public decimal OtherTaxes { get; set; }
        public decimal Total { get; set; }
        /// <summary>
        /// Currency labels the row's own currency; TotalMxn and TotalUsd give the row total in each
        /// of the report's two currencies.
        /// </summary>
        public string Currency { get; set; }
        public decimal TotalMxn { get; set; }
        public decimal TotalUsd { get; set; }
        public string Comments { get; set; }
        public string DocumentFolio { get; set; }
        public string InvoiceNumber { get; set; }
        public string InvoiceDate { get; set; }
        public string SentToClientDate { get; set; }
        public string PaymentDateEstimated { get; set; }
        public string PaymentDateReal { get; set; }
        public string Status { get; set; }
    }
}
