/*
 * Joins an Employee to an additional Profile through a pair of ids, with no id of its own.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.HumanResources;

public class EmployeeExtraProfile
{
    [JsonIgnore] public Employee Employee { get; set; }
    public int EmployeeId { get; set; }
    [JsonIgnore] public Profile Profile { get; set; }
    public int ProfileId { get; set; }
}
