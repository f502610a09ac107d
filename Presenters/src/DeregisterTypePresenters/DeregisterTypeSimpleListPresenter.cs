/*
 * Reduces deregister types to generic id and description pairs for a simple catalog list, sorted
 * by description.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

namespace Presenters.DeregisterTypePresenters
{
    public class DeregisterTypeSimpleListPresenter : IPresenter<IEnumerable<DeregisterType>, List<GenericCatalog>>, IOutputPort<IEnumerable<DeregisterType>>
    {
        public void Handle(IEnumerable<DeregisterType> response)
        {
            // Descriptions keep their original casing here. OrderBy uses the default string
            // comparer, so null descriptions sort first.
            Content = response.Select(t => new GenericCatalog { Id = t.Id, Description = t.Description }).OrderBy(t => t.Description).ToList();
        }

        public List<GenericCatalog> Content { get; private set; }
    }
}
