/*
 * Reduces employee benefits to pairs of id and upper-cased description for a generic catalog list,
 * keeping the source order. Content is null until Handle runs.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

namespace Presenters.EmployeeBenefitPresenters
{
    public class EmployeeBenefitSimpleListPresenter : IPresenter<IEnumerable<EmployeeBenefit>, List<GenericCatalog>>
    {
        public void Handle(IEnumerable<EmployeeBenefit> response)
        {
            // A null response makes Select throw ArgumentNullException, and Content is then left
            // as it was.
            Content = response
                      .Select(t => new GenericCatalog
                      {
                          Id = t.Id,
                          Description = t.Description?.ToUpper()
                      })
                      .ToList();
        }

        public List<GenericCatalog> Content { get; private set; }
    }
}
