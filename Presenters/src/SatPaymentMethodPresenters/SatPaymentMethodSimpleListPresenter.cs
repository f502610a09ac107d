/*
 * Maps SAT payment methods to generic catalog items whose label joins the upper-cased key and
 * description with " - "; sorting by that label orders them by key first.
 */
using System.Linq;
using System.Collections.Generic;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCasesDTOs._Common;

namespace Presenters.SatPaymentMethodPresenters;

public class SatPaymentMethodSimpleListPresenter : IPresenter<IEnumerable<SatPaymentMethod>, List<GenericCatalog>>
{
    public void Handle(IEnumerable<SatPaymentMethod> response)
    {
        Content = response.Select(p => new GenericCatalog
        {
            Id = p.Id,
            Description = p.Key.ToUpper() + " - " + p.Description.ToUpper()
        })
        .OrderBy(p => p.Description)
        .ToList();
    }

    /// <summary>
    /// Null until Handle is first called.
    /// </summary>
    public List<GenericCatalog> Content { get; private set; }
}
