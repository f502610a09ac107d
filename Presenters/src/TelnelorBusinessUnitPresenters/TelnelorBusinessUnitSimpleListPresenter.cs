/*
 * Turns business units into generic id and description pairs, upper-cased and sorted, for simple
 * selection lists.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

namespace Presenters.TelnelorBusinessUnitPresenters
{
    public class TelnelorBusinessUnitSimpleListPresenter : IPresenter<IEnumerable<TelnelorBusinessUnit>, List<GenericCatalog>>, IOutputPort<IEnumerable<TelnelorBusinessUnit>>
    {
        public void Handle(IEnumerable<TelnelorBusinessUnit> response)
        {
            // Null descriptions stay null and, under the default comparer, come first in the
            // sorted list.
            Content = response.Select(t => new GenericCatalog { Id = t.Id, Description = t.Description?.ToUpper() }).OrderBy(t => t.Description).ToList();
        }
        public List<GenericCatalog> Content { get; private set; }
    }
}
