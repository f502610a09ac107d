/*
 * Builds an upper-cased "KEY - DESCRIPTION" catalog list from SAT payment types, sorted by the
 * combined label, so the key decides the order before the description.
 */
using System.Linq;
using System.Collections.Generic;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCasesDTOs._Common;

namespace Presenters.SatPaymentTypePresenters;

public class SatPaymentTypeSimpleListPresenter : IPresenter<IEnumerable<SatPaymentType>, List<GenericCatalog>>
{
    public void Handle(IEnumerable<SatPaymentType> response)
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
    /// Replaced on every Handle call; null before.
    /// </summary>
    public List<GenericCatalog> Content { get; private set; }
}
