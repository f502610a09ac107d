/*
 * Update payload: the common editable fields plus the Id of the supplier.
 */
namespace UseCasesDTOs.Supplier;

public class SupplierUpdateData : SupplierCommonEditableData
{
    public int Id { get; set; }
}
