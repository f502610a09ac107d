/*
 * Minimal supplier row with only its id and name.
 */
namespace UseCasesDTOs.Supplier;

public class SupplierSimpleListItem
{
    public int Id { get; set; }
    public string Name { get; set; }
}
