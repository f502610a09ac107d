/*
 * Supplier fields editable on a project: which supplier, the service and the payment days.
 */
namespace UseCasesDTOs.ProjectSupplier;

public class ProjectSupplierCommonEditableData
{
    public int SupplierId { get; set; }
    public string Service { get; set; }
    public short PaymentDays { get; set; }
}
