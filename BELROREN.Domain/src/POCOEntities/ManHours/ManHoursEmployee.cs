/*
 * Captures an employee's data for one man-hours period: salaries, currency, job, status and
 * business unit. It also owns the ManHours entries for that period. ManHours reads UsdExchange
 * from here to convert salaries, so SetExchange must be called before those totals are read.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.ManHours;

public class ManHoursEmployee
{
    public int Id { get; set; }
    public int ManHoursPeriodId { get; set; }
    [JsonIgnore]
    public ManHoursPeriod? ManHoursPeriod { get; set; }
    public int EmployeeId { get; set; }
    [JsonIgnore]
    public HumanResources.Employee? Employee { get; set; }

    public string? RhId { get; set; }
    public string? CurrencyType { get; set; }
    public decimal SalaryTelnelor { get; set; }
    public decimal SalaryNorvatec { get; set; }
    public string? Scheme { get; set; }
    public string? EmployeeJobTitle { get; set; }
    public string? EmployeeStatus { get; set; }
    public int EmployeeBusinessUnitId { get; set; }
    [JsonIgnore]
    public TelnelorBusinessUnit? EmployeeBusinessUnit { get; set; }
    public string? EmployeeBusinessUnitName { get; set; }
    public bool CanRegisterHH { get; set; }

    /// <summary>
    /// Not stored. It stays 1 until SetExchange assigns the looked-up rate.
    /// </summary>
    [NotMapped]
    public decimal UsdExchange { get; set; } = decimal.One;
    /// <summary>
    /// Looks up the rate using the employee extension's currency short description and the period's
    /// year and month formatted as yyyyMM. It keeps the first value of the returned pair and
    /// discards the second. ManHoursPeriod must be loaded, because its null-forgiving access throws
    /// otherwise.
    /// </summary>
    public void SetExchange(List<CurrencyTypeHistory> currencyTypeHistory) => (this.UsdExchange, _) = _Common.Utils.Utils.GetExchange(currencyTypeHistory, Employee?.EmployeeExtension?.CurrencyType?.ShortDescription, new DateTime(
    this.ManHoursPeriod!.Year, this.ManHoursPeriod!.Month, 1).ToString("yyyyMM"));

    [JsonIgnore]
    public ICollection<ManHours> ManHours { get; set; } = [];
}
