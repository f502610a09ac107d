/*
 * Maps project scope entities into generic catalog entries for a list, keeping each Id.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

namespace Presenters.ProjectScopePresenters
{
    public class ProjectScopeListPresenter : IPresenter<IEnumerable<ProjectScope>, List<GenericCatalog>>
    {
        public List<GenericCatalog> Content { get; private set; }

        public void Handle(IEnumerable<ProjectScope> response)
        {
            // Sorting runs on the uppercased text, so the order ignores the source casing; a null
            // Description throws.
            Content = [.. response.Select(p => new GenericCatalog
            {
                Id = p.Id,
                Description = p.Description.ToUpper()
            }).OrderBy(p => p.Description)];
        }
    }
}
