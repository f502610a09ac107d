/*
 * Converts employee contract types into catalog entries of id and description, upper-casing each
 * description and sorting the list alphabetically by it.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Collections.Generic;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;
using System.Linq;

namespace Presenters.EmployeeContractTypePresenters
{
    public class EmployeeContractTypeSimpleListPresenter : IPresenter<IEnumerable<EmployeeContractType>, List<GenericCatalog>>
    {
        public void Handle(IEnumerable<EmployeeContractType> response)
        {
            // Sorting comes after Select, so it compares the upper-cased text. The default string
            // comparer used by OrderBy places null descriptions first.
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
