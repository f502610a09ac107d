/*
 * Editable payment fields shared by create, update and select: payment date, complement documents,
 * currency with exchange rate, amounts, comments and an IsPayed flag.
 */
using System;

namespace UseCasesDTOs.ClientInvoicePaymentDtos
{
    public class ClientInvoicePaymentCommonEditableData
    {
        public DateTime PaymentDate { get; set; }
        public string? PaymentComplementPdf { get; set; }
        public string? PaymentComplementPdfFilePath { get; set; }
        public string? PaymentComplementXml { get; set; }
        public string? PaymentComplementXmlFilePath { get; set; }
        public int CurrencyTypeId { get; set; }
        /// <summary>
        /// Defaults to 1 rather than 0 when no rate is supplied.
        /// </summary>
        public decimal ExchangeRate { get; set; } = 1m;
        public decimal AmountPayed { get; set; }
        public decimal InvoicePayed { get; set; }
        public string? Comments { get; set; }
        public bool IsPayed { get; set; }

    }
}
