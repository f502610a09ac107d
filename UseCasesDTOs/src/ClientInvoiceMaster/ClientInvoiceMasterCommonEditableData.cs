/*
 * Editable invoice master fields shared by create, update and select: client business, tax
 * catalogue ids and rates, currency, issuer, and the issued invoice and payment complement
 * documents, each kept as a name string beside a file path string. Issued, sent and payment dates
 * are nullable and stay null until set.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace UseCasesDTOs.ClientInvoiceMaster
{
    public class ClientInvoiceMasterCommonEditableData
    {
        public int ClientBusinessId { get; set; }
        public int SatPaymentTypeId { get; set; }
        public int SatPaymentMethodId { get; set; }
        public int SatCfdiUsageId { get; set; }
        public decimal IvaRate { get; set; }
        public decimal OtherTaxesRate { get; set; }
        public int CurrencyTypeId { get; set; }
        public string? Comments { get; set; }
        /// <summary>
        /// Non-nullable but initialised with null!, so it holds null until a caller assigns it.
        /// </summary>
        public string Period { get; set; } = null!;
        public int TelnelorIssuerId { get; set; }
        public DateTime? IssuedDate { get; set; }
        public string? InvoiceNumber { get; set; }
        public string? InvoicePdf { get; set; }
        public string? InvoicePdfFilePath { get; set; }
        public string? InvoiceXml { get; set; }
        public string? InvoiceXmlFilePath { get; set; }
        public DateTime? SentToClientDate { get; set; }
        public DateTime? PaymentDate { get; set; }
        public string? PaymentComplementPdf { get; set; }
        public string? PaymentComplementPdfFilePath { get; set; }
        public string? PaymentComplementXml { get; set; }
        public string? PaymentComplementXmlFilePath { get; set; }
    }
}
