/*
 * Reduces document types to Id and upper-cased description pairs for a simple catalog list, in
 * input order; a null description stays null instead of throwing.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

namespace Presenters.ClientDocumentTypePresenters
{
    public class ClientDocumentTypeSimpleListPresenter : IPresenter<IEnumerable<ClientDocumentType>, List<GenericCatalog>>
    {
        public List<GenericCatalog> Content { get; private set; }

        public void Handle(IEnumerable<ClientDocumentType> response)
        {
            Content = response.Select(cd => new GenericCatalog
            {
                Id = cd.Id,
                Description = cd.Description?.ToUpper()
            }).ToList();
        }
    }
}
