/*
 * Records payment of an invoice by id: an optional payment date and the payment complement's PDF
 * and XML names with their file paths.
 */
using System;

namespace UseCasesDTOs.ClientInvoiceMaster
{
    public class ClientInvoicePaymentData
    {
        public int InvoiceId { get; set; }
        public DateTime? PaymentDate { get; set; }
        public string? PaymentComplementPdf { get; set; }
        public string? PaymentComplementPdfFilePath { get; set; }
        public string? PaymentComplementXml { get; set; }
        public string? PaymentComplementXmlFilePath { get; set; }
    }
}
