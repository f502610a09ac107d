/*
 * Maps issuers into advanced list items with an upper-cased description and short name plus a
 * status text, ordered by description. Content holds the result of the last Handle call.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain._Common.Extensions;
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs.TelnelorIssuer;
using UseCasesDTOs.TelnelorUnit;

namespace Presenters.TelnelorIssuerPresenters
{
    public class TelnelorIssuerAdvancedListPresenter : IPresenter<IEnumerable<TelnelorIssuer>, List<TelnelorIssuerAdvancedListItem>>,
        IOutputPort<IEnumerable<TelnelorIssuer>>
    {
        public List<TelnelorIssuerAdvancedListItem> Content { get; private set; }
        public void Handle(IEnumerable<TelnelorIssuer> response)
        {
            // Both names use null-conditionals, so an issuer missing either keeps a null field
            // instead of throwing.
            Content = response.Select(t => new TelnelorIssuerAdvancedListItem
            {
                Id = t.Id, Description = t.Description?.ToUpper(), ShortName = t.ShortName?.ToUpper(),
                Status = t.Status.GetDescription()
            }).OrderBy(p => p.Description).ToList();
        }
    }
}
