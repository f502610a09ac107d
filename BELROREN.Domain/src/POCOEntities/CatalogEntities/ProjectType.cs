/*
 * Project type catalog entry; unlike the other entities' collections, Projects starts null, not
 * empty.
 */
using BELROREN.Domain.POCOEntities.Project;

namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    public class ProjectType : BaseClass
    {
        public string Description { get; set; }
        public ICollection<Project.Project> Projects { get; set; }
    }
}
