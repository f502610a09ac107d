/*
 * Log row naming a computer supplier, with its timestamp carried as a preformatted string.
 */
namespace UseCasesDTOs.EmployeeComputerSupplyLog;

public class EmployeeComputerSupplyLogListItem
{
    public int Id { get; set; }
    public string DateTime { get; set; } = null!;
    public string ComputerSupplier { get; set; } = null!;
}
