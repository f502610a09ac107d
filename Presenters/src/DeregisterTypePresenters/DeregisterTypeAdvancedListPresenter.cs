/*
 * Projects deregister types into advanced list items holding the id, the upper-cased description
 * and the status text. It keeps the input order, since no sort is applied.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain._Common.Extensions;
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs.DeregisterType;

namespace Presenters.DeregisterTypePresenters
{
    public class DeregisterTypeAdvancedListPresenter : IPresenter<IEnumerable<DeregisterType>, List<DeregisterTypeAdvancedListItem>>, IOutputPort<IEnumerable<DeregisterType>>
    {
        public List<DeregisterTypeAdvancedListItem> Content { get; private set; }
        public void Handle(IEnumerable<DeregisterType> response)
        {
            Content = (from t in response
                       select new DeregisterTypeAdvancedListItem
                       {
                           // The null-conditional keeps a missing description as null instead of
                           // throwing. Status text comes from the GetDescription extension.
                           Id = t.Id, Description = t.Description?.ToUpper(),
                           Status = t.Status.GetDescription()
                       }).ToList();
        }
    }
}
