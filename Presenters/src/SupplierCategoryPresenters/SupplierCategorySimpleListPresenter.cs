/*
 * Converts supplier categories to generic catalog items carrying the id and the upper-cased
 * description, sorted alphabetically by that description; no key prefix is added here.
 */
using System.Linq;
using System.Collections.Generic;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCasesDTOs._Common;

namespace Presenters.SupplierCategoryPresenters;

public class SupplierCategorySimpleListPresenter : IPresenter<IEnumerable<SupplierCategory>, List<GenericCatalog>>
{
    public void Handle(IEnumerable<SupplierCategory> response)
    {
        Content = response.Select(c => new GenericCatalog
        {
            Id = c.Id,
            Description = c.Description.ToUpper()
        })
        .OrderBy(c => c.Description)
        .ToList();
    }

    /// <summary>
    /// Holds the result of the latest Handle call.
    /// </summary>
    public List<GenericCatalog> Content { get; private set; }
}
