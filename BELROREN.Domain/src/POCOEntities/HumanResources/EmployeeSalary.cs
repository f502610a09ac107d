/*
 * Holds one salary entry for an employee extension: two amounts that default to 0 and an Updated
 * date that has no default.
 */
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.HumanResources;

public class EmployeeSalary
{
    public int Id { get; set; }

    public int EmployeeId { get; set; }
    [JsonIgnore] public EmployeeExtension Employee { get; set; }

    public decimal SalaryTelnelor { get; set; } = default;
    public decimal SalaryNorvatec { get; set; } = default;
    public DateTime Updated { get; set; }
}
