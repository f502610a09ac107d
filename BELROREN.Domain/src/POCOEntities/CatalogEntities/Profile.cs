using BELROREN.Domain.POCOEntities.HumanResources;

namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    /// <summary>
    /// Roles del sistema
    /// </summary>
    public class Profile
    {
        /// <summary>
        /// Not a BaseClass; only the key is defined here.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Descripción del rol (Ej. Project Manager, Director, Administrador)
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Short code shown for the role.
        /// </summary>
        public string ShortName { get; set; }
        /// <summary>
        /// Employees whose main role is this profile, as opposed to extra profiles below.
        /// </summary>
        public ICollection<Employee> Employees { get; set; } = new HashSet<Employee>();
        public ICollection<EmployeeExtraProfile> ExtraProfilesEmployee { get; set; } = new HashSet<EmployeeExtraProfile>();
    }
}
