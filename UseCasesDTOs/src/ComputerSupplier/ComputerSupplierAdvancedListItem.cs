/*
 * Empty subclass; supplier list rows reuse the select data shape.
 */
namespace UseCasesDTOs.ComputerSupplier
{
    public class ComputerSupplierAdvancedListItem : ComputerSupplierSelectData
    {
    }
}
