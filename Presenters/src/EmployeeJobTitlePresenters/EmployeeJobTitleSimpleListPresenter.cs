/*
 * Converts employee job titles into catalog entries of id and upper-cased description, sorted
 * alphabetically by that description.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Collections.Generic;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;
using System.Linq;

namespace Presenters.EmployeeJobTitlePresenters
{
    public class EmployeeJobTitleSimpleListPresenter : IPresenter<IEnumerable<EmployeeJobTitle>, List<GenericCatalog>>
    {
        public void Handle(IEnumerable<EmployeeJobTitle> response)
        {
            // The sort runs after upper-casing, so letter case in the source does not affect
            // order, and null descriptions sort first.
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
