/*
 * Computer supplier as read: description plus id, status text and byte id.
 */
namespace UseCasesDTOs.ComputerSupplier
{
    public class ComputerSupplierSelectData : ComputerSupplierCommonData
    {
        public int Id { get; set; }
        public string? Status { get; set; }
        public byte StatusId { get; set; }
    }
}
