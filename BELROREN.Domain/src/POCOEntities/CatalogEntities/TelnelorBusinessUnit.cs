/*
 * Business unit catalog entry that links two employees, an admin and a leader, by id. Both
 * navigation properties are left out of System.Text.Json output, so only the ids serialize.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    public class TelnelorBusinessUnit : BaseClass
    {
        public string Description { get; set; }
        public int EmployeeAdminId { get; set; }
        [JsonIgnore]
        public Employee EmployeeAdmin { get; set; }
        public int LeaderId { get; set; }
        [JsonIgnore]
        public Employee Leader { get; set; }
    }
}
