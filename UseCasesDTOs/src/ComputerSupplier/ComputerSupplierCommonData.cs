/*
 * Sole editable computer supplier field, its description, for select and update.
 */
using System.ComponentModel.DataAnnotations;

namespace UseCasesDTOs.ComputerSupplier
{
    public class ComputerSupplierCommonData
    {
        public string? Description { get; set; }
    }
}
