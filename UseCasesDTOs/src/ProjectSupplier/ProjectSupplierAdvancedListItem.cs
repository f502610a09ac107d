/*
 * List row for a supplier on a project: the names, the service, and the subtotal and taxes in USD.
 */
namespace UseCasesDTOs.ProjectSupplier;

public class ProjectSupplierAdvancedListItem
{
    public int Id { get; set; }
    public string Supplier { get; set; }
    public string BusinessName { get; set; }
    public string Service { get; set; }
    public decimal SubTotalUsd { get; set; }
    public decimal TaxesUsd { get; set; }
}
