/*
 * Records hours an employee spent on a project in one period, with snapshot names for director,
 * unit and status. The cost values are derived from the linked ManHoursEmployee and its
 * ManHoursPeriod. Hours are turned into a share of the period's hours, the salary is converted
 * with the employee's UsdExchange and raised by the period Percent, and the two results are
 * multiplied. ManHoursEmployee.SetExchange must run first, or the rate stays 1.
 */
using BELROREN.Domain.POCOEntities.Project;
using System.Globalization;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.ManHours;

public class ManHours
{
    public int Id { get; set; }

    public int ManHoursEmployeeId { get; set; }
    [JsonIgnore]
    public ManHoursEmployee? ManHoursEmployee { get; set; }

    public int ProjectId { get; set; }
    [JsonIgnore]
    public Project.Project? Project { get; set; }

    public string? Director { get; set; }
    public string? SubDirector { get; set; }
    public string? PmLeader { get; set; }
    public string? BusinessUnit { get; set; }
    public string? ProjectStatus { get; set; }
    public decimal Hours { get; set; }
    public string? Comments { get; set; }

    public Enums.ManHoursEnum Status { get; set; }
    /// <summary>
    /// Defaults to local time when the object is created.
    /// </summary>
    public DateTime RegisteredDate { get; set; } = DateTime.Now;

    /// <summary>
    /// Shares the period's hours. For example, 40 of 160 gives 0.25. With no employee or no period,
    /// the result is 0.
    /// </summary>
    public decimal PercentHours => Hours / ManHoursEmployee?.ManHoursPeriod?.Hours ?? 0m; 
    /// <summary>
    /// Returns zero when there is no ManHoursEmployee. Otherwise the salary is multiplied by the
    /// rate, so 20000 × 0.05 = 1000.
    /// </summary>
    public decimal SalaryTelnelorUsd
    {
        get
        {
            return ManHoursEmployee?.SalaryTelnelor == null ? decimal.Zero : (decimal)ManHoursEmployee?.SalaryTelnelor * ManHoursEmployee.UsdExchange;
        }
    }
    public decimal SalaryNorvatecUsd
    {
        get
        {
            return (ManHoursEmployee?.SalaryNorvatec == null ? decimal.Zero : (decimal)ManHoursEmployee?.SalaryNorvatec * ManHoursEmployee.UsdExchange);
        }
    }
    /// <summary>
    /// The NORVATEC salary is used unless it is zero, then the other salary. The period's Percent is
    /// added on top. Example: 1000 × 1.43 = 1430.
    /// </summary>
    public decimal SubtotalNorvatec => ((SalaryNorvatecUsd == decimal.Zero ? SalaryTelnelorUsd : SalaryNorvatecUsd) * (1 + ManHoursEmployee?.ManHoursPeriod?.Percent)) ?? 0m;
    /// <summary>
    /// Multiplies the uplifted salary by the hours share. For example, 1430 × 0.25 = 357.5.
    /// </summary>
    public decimal TotalNorvatec => SubtotalNorvatec * PercentHours; 
    /// <summary>
    /// Gives the period's month and year as "MMM yyyy" in es-US culture, in upper case, or "-" when
    /// no period is loaded.
    /// </summary>
    public string Period => ManHoursEmployee?.ManHoursPeriod != null ? new DateTime(
        ManHoursEmployee!.ManHoursPeriod!.Year, ManHoursEmployee!.ManHoursPeriod!.Month, 1).ToString("MMM yyyy", new CultureInfo("es-US")).ToUpper() : "-";

}
