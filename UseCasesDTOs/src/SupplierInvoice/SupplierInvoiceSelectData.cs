/*
 * Invoice detail view; unlike the edit classes it does not inherit SupplierInvoiceCommonEditData
 * and repeats those fields itself.
 */
namespace UseCasesDTOs.SupplierInvoice;

public class SupplierInvoiceSelectData
{
    public int Id { get; set; }
    public int SupplierId { get; set; }
    public string Supplier { get; set; } = null!;
    public string SupplierRfc { get; set; } = null!;
    public string SupplierLegalAddress { get; set; } = null!;
    public int CountryId { get; set; }
    public decimal IvaRate { get; set; }
    public decimal OtherTaxesRate { get; set; }
    public int CurrencyTypeId { get; set; }
    public string CurrencyType { get; set; } = null!;
    public byte StatusId { get; set; }
    public string Status { get; set; } = null!;
    public string RequestedByEmployee { get; set; } = null!;
    /// <summary>
    /// RequestedDate, IssuedDate, PaymentDate, EstimatedPaymentDate and LastStatusChangeDate are
    /// strings, so the dates arrive already formatted and cannot be compared as DateTime.
    /// </summary>
    public string RequestedDate { get; set; } = null!;
    /// <summary>
    /// InvoiceNumber, InvoicePdf and InvoiceXml are nullable; GrNumber here is not, though the list
    /// row declares it nullable.
    /// </summary>
    public string? InvoiceNumber { get; set; }
    public string? InvoicePdf { get; set; }
    public string? InvoiceXml { get; set; }
    public string IssuedDate { get; set; } = null!;
    public string PaymentDate { get; set; } = null!;
    public string? Comments { get; set; }
    public decimal TotalDetails { get; set; }
    public string Period { get; set; } = null!;
    public string GrNumber { get; set; } = null!;
    public bool IsPmSupplier { get; set; }
    public string EstimatedPaymentDate { get; set; } = null!;
    public string LastStatusChangeDate { get; set; } = null!;
}
