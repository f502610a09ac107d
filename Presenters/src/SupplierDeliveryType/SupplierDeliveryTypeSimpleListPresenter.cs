/*
 * Lists supplier delivery types as generic catalog items with upper-cased descriptions, sorted by
 * description.
 */
using System.Linq;
using System.Collections.Generic;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCasesDTOs._Common;

namespace Presenters.SupplierDeliveryType;

/// <summary>
/// The entity type is fully qualified because the enclosing namespace shares its name and would be
/// found first by simple-name lookup.
/// </summary>
public class SupplierDeliveryTypeSimpleListPresenter : IPresenter<IEnumerable<BELROREN.Domain.POCOEntities.CatalogEntities.SupplierDeliveryType>, List<GenericCatalog>>
{
    public void Handle(IEnumerable<BELROREN.Domain.POCOEntities.CatalogEntities.SupplierDeliveryType> response)
    {
        Content = response.Select(p => new GenericCatalog
        {
            Id = p.Id,
            Description = p.Description.ToUpper()
        })
        .OrderBy(p => p.Description)
        .ToList();
    }

    public List<GenericCatalog> Content { get; private set; }
}
