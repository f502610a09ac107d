/*
 * Projects client documents into advanced-list rows with upper-cased description and document type
 * name. The file name and path are copied unchanged, and the status is given as GetDescription
 * text plus its byte value.
 */
using BELROREN.Domain.POCOEntities.Client;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientDocument;
using BELROREN.Domain._Common.Extensions;

namespace Presenters.ClientDocumentPresenters
{
    public class ClientDocumentAdvancedListPresenter : IPresenter<IEnumerable<ClientDocument>, List<ClientDocumentAdvancedListItem>>
    {
        public List<ClientDocumentAdvancedListItem> Content { get; private set; }

        public void Handle(IEnumerable<ClientDocument> response)
        {
            // Rows keep the caller's order because no sort is applied, and ToList runs the
            // projection at once.
            Content = response.Select(d => new ClientDocumentAdvancedListItem
            {
                Id = d.Id,
                FileName = d.FileName,
                FilePath = d.FilePath,
                Description = d.Description?.ToUpper(),
                DocumentType = d.DocumentType.Description?.ToUpper(),
                Status = d.Status.GetDescription(),
                StatusId = (byte)d.Status
            }).ToList();
        }
    }
}
