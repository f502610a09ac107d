/*
 * Converts document types into advanced-list rows with upper-cased description, the Required flag
 * and status text from GetDescription, keeping input order.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientDocumentType;

namespace Presenters.ClientDocumentTypePresenters
{
    public class ClientDocumentTypeAdvancedListPresenter : IPresenter<IEnumerable<ClientDocumentType>, List<ClientDocumentTypeAdvancedListItem>>
    {
        public List<ClientDocumentTypeAdvancedListItem> Content { get; private set; }

        public void Handle(IEnumerable<ClientDocumentType> response)
        {
            // These rows carry no numeric status id, and ToList evaluates the projection once per
            // Handle call.
            Content = response.Select(cd => new ClientDocumentTypeAdvancedListItem
            {
                Id = cd.Id,
                Description = cd.Description?.ToUpper(),
                Required = cd.Required,
                Status = cd.Status.GetDescription(),
            }).ToList();
        }
    }
}
