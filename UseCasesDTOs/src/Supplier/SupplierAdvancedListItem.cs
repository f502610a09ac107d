/*
 * List row for a supplier; Status is text beside StatusId, and Documents is text, not the
 * DocumentsId number.
 */
namespace UseCasesDTOs.Supplier;

public class SupplierAdvancedListItem
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string BusinessName { get; set; }
    public bool RegisteredInAccounting { get; set; }
    public string Category { get; set; }
    public string Status { get; set; }
    public byte StatusId { get; set; }
    public string Documents { get; set; }
}
