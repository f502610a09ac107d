/*
 * Maps units into advanced list items whose Description is filled from the commercial name. Each
 * item also holds the short name, the simple view name and the status text, and the list is sorted
 * by commercial name.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain._Common.Extensions;
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs.TelnelorUnit;

namespace Presenters.TelnelorUnitPresenters
{
    public class TelnelorUnitAdvancedListPresenter : IPresenter<IEnumerable<TelnelorUnit>, List<TelnelorUnitAdvancedListItem>>, IOutputPort<IEnumerable<TelnelorUnit>>
    {
        public List<TelnelorUnitAdvancedListItem> Content { get; private set; }
        public void Handle(IEnumerable<TelnelorUnit> response)
        {
            Content = (from t in response
                       select new TelnelorUnitAdvancedListItem
                       {
                           // CommercialName and ShortName may be null, but SimpleViewName is
                           // upper-cased without a null check and throws if missing.
                           Id = t.Id, Description = t.CommercialName?.ToUpper(), ShortName = t.ShortName?.ToUpper(),
                           SimpleViewName = t.SimpleViewName.ToUpper(), Status = t.Status.GetDescription()
                       }).OrderBy(p => p.Description).ToList();
        }
    }
}
