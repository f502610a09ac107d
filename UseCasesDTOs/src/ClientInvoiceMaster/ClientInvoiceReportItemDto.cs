/*
 * One flattened row of an invoice report, joining period, people, business unit, project, client,
 * dates, amounts and payment state. Amounts appear twice: in the invoice's own currency through
 * SubTotal, Iva, OtherTaxes and Total, and split into MXN and USD columns; no conversion happens
 * in this type.
 */
using System;

namespace UseCasesDTOs.ClientInvoiceMaster
{
    public class ClientInvoiceReportItemDto
    {
        public int InvoiceId { get; set; }
        public short Year { get; set; } // Anho
        public byte Month { get; set; } // Mes
        public string? RequestedBy { get; set; } // Person solicita
        public string? BusinessUnit { get; set; }
        public string? IssuedBy { get; set; } // Persona que emite
        public string? ProjectWdName { get; set; }
        public string? ProjectName { get; set; }
        public string? Client { get; set; }
        public string? ClientRfc { get; set; }
        public string? InvoiceNumber { get; set; }
        public DateTime? IssuedDate { get; set; }
        public DateTime? SentToClientDate { get; set; }
        /// <summary>
        /// Payment terms as a short; EstimatedPaymentDate is stored beside it rather than computed
        /// here.
        /// </summary>
        public short ClientPaymentTerms { get; set; }
        public DateTime? EstimatedPaymentDate { get; set; }
        public string? Currency { get; set; }
        public decimal SubTotal { get; set; }
        public decimal Iva { get; set; }
        public decimal OtherTaxes { get; set; }
        public decimal Total { get; set; }

        public string? Status { get; set; }
        public DateTime? PayDate { get; set; }
        public string? PayComplementFileName { get; set; }
        public decimal SubtotalMxn { get; set; }
        public decimal SubTotalUsd { get; set; }
        public decimal TotalMxn { get; set; }
        public decimal TotalUsd { get; set; }
        public string? Comments { get; set; }
    }
}
