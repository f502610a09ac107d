/*
 * Converts employee job levels into catalog entries of id and upper-cased description, sorted
 * alphabetically on the upper-cased text.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Collections.Generic;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;
using System.Linq;

namespace Presenters.EmployeeJobLevelPresenters
{
    public class EmployeeJobLevelSimpleListPresenter : IPresenter<IEnumerable<EmployeeJobLevel>, List<GenericCatalog>>
    {
        public void Handle(IEnumerable<EmployeeJobLevel> response)
        {
            // Because OrderBy follows Select, the sort compares upper-cased values, and the
            // default comparer puts null descriptions at the front.
            Content = response
                      .Select(t => new GenericCatalog
                      {
                          Id = t.Id,
                          Description = t.Description?.ToUpper()
                      })
                      .OrderBy(t => t.Description)
                      .ToList();
        }

        public List<GenericCatalog> Content { get; private set; }
    }
}
