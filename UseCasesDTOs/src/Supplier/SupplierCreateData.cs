/*
 * Create payload that adds nothing, so it is exactly the common editable fields.
 */
namespace UseCasesDTOs.Supplier;

public class SupplierCreateData : SupplierCommonEditableData
{
}
