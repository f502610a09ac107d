/*
 * Projects SAT CFDI usage entries into generic catalog items labelled "KEY - DESCRIPTION" in upper
 * case and sorts them by that label, so entries order by key first.
 */
using System.Linq;
using System.Collections.Generic;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCasesDTOs._Common;

namespace Presenters.SatCfdiUsagePresenters;

public class SatCfdiUsageSimpleListPresenter : IPresenter<IEnumerable<SatCfdiUsage>, List<GenericCatalog>>
{
    public void Handle(IEnumerable<SatCfdiUsage> response)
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
    /// Null until Handle is called.
    /// </summary>
    public List<GenericCatalog> Content { get; private set; }
}
