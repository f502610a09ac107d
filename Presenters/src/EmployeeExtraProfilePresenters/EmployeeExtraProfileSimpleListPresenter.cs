/*
 * Builds a catalog of the profiles linked to an employee, listing each profile's id and
 * upper-cased description sorted alphabetically.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using System.Collections.Generic;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

using System.Linq;

namespace Presenters.EmployeeExtraProfilePresenters
{
    public class EmployeeExtraProfileSimpleListPresenter : IPresenter<IEnumerable<EmployeeExtraProfile>, List<GenericCatalog>>
    {
        public void Handle(IEnumerable<EmployeeExtraProfile> response)
        {
            // The entry id comes from ProfileId rather than from the link record. Profile must be
            // loaded, because only its Description is guarded against null.
            Content = response
                      .Select(t => new GenericCatalog
                      {
                          Id = t.ProfileId,
                          Description = t.Profile.Description?.ToUpper()
                      })
                      .OrderBy(t => t.Description)
                      .ToList();
        }

        public List<GenericCatalog> Content { get; private set; }
    }
}
