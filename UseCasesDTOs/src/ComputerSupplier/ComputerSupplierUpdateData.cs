/*
 * Update payload: computer supplier description plus the row Id.
 */
namespace UseCasesDTOs.ComputerSupplier
{
    public class ComputerSupplierUpdateData : ComputerSupplierCommonData
    {
        public int Id { get; set; }
    }
}
