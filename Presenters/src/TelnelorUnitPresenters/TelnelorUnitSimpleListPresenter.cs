/*
 * Reduces units to generic id and description pairs, using the upper-cased commercial name as the
 * description and sorting by it.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

namespace Presenters.TelnelorUnitPresenters
{
    public class TelnelorUnitSimpleListPresenter : IPresenter<IEnumerable<TelnelorUnit>, List<GenericCatalog>>,
        IOutputPort<IEnumerable<TelnelorUnit>>
    {
        public void Handle(IEnumerable<TelnelorUnit> response)
        {
            // A null commercial name stays null and sorts first under the default string comparer.
            Content = response.Select(t => new GenericCatalog { Id = t.Id, Description = t.CommercialName?.ToUpper() }).OrderBy(t => t.Description).ToList();

        }
        public List<GenericCatalog> Content { get; private set; }
    }
}
