/*
 * Reduces issuers to generic pairs of id and upper-cased description, sorted by that description.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

namespace Presenters.TelnelorIssuerPresenters
{
    public class TelnelorIssuerSimpleListPresenter : IPresenter<IEnumerable<TelnelorIssuer>, List<GenericCatalog>>,
        IOutputPort<IEnumerable<TelnelorIssuer>>
    {
        public void Handle(IEnumerable<TelnelorIssuer> response)
        {
            // Description has no null-conditional here, so an issuer without a description throws
            // NullReferenceException, unlike in the other issuer presenters.
            Content = response.Select(p => new GenericCatalog { Id = p.Id, Description = p.Description.ToUpper() }).OrderBy(p => p.Description).ToList();
        }
        public List<GenericCatalog> Content { get; private set; }
    }
}
