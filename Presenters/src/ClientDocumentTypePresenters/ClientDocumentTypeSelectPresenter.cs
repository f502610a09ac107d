/*
 * Builds the single-record view of one document type: its Id, the description upper-cased or left
 * null, the Required flag and the status as GetDescription text.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientDocumentType;

namespace Presenters.ClientDocumentTypePresenters
{
    public class ClientDocumentTypeSelectPresenter : IPresenter<ClientDocumentType, ClientDocumentTypeSelectData>
    {
        public ClientDocumentTypeSelectData Content { get; private set; }

        public void Handle(ClientDocumentType response)
        {
            // Content is only set here, so it stays null until Handle runs and is replaced on each
            // call.
            Content = new ClientDocumentTypeSelectData
            {
                Id = response.Id,
                Description = response.Description?.ToUpper(),
                Required = response.Required,
                Status = response.Status.GetDescription(),
            };
        }
    }
}
