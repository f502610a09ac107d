/*
 * Logs a computer supply given to an employee, with its time and who registered it.
 */
namespace BELROREN.Domain.POCOEntities.HumanResources;

public class EmployeeComputerSupplyLog
{
    public int Id { get; set; }
    public DateTime DateTime { get; set; }
    public int EmployeeId { get; set; }
    public string? ComputerSupply { get; set; }
    public string? RegisteredBy { get; set; }
}
