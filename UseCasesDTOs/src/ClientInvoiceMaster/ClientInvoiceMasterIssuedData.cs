/*
 * Records issuance of an invoice: id, a non-nullable issue date, invoice number, and PDF and XML
 * names with their file paths.
 */
namespace UseCasesDTOs.ClientInvoiceMaster
{
    public class ClientInvoiceMasterIssuedData
    {
        public int Id { get; set; }
        public DateTime IssuedDate { get; set; }
        public string? InvoiceNumber { get; set; }
        public string? InvoicePdf { get; set; }
        public string? InvoicePdfFilePath { get; set; }
        public string? InvoiceXml { get; set; }
        public string? InvoiceXmlFilePath { get; set; }
    }
}
