/*
 * Shared create and update invoice fields; Period's null! initializer only silences nullable
 * warnings, so Period starts null until set.
 */
namespace UseCasesDTOs.SupplierInvoice;

public class SupplierInvoiceCommonEditData
{
    public int SupplierId { get; set; }
    public int CurrencyTypeId { get; set; }
    public decimal IvaRate { get; set; }
    public decimal OtherTaxesRate { get; set; }
    public string? Comments { get; set; }
    public string Period { get; set; } = null!;
    public bool IsPmSupplier { get; set; }
}
