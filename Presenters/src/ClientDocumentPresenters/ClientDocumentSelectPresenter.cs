/*
 * Builds the detail view of one client document with upper-cased text, then renders each recorded
 * issue into Notes as HTML.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Client;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientDocument;

namespace Presenters.ClientDocumentPresenters
{
    public class ClientDocumentSelectPresenter : IPresenter<ClientDocument, ClientDocumentSelect>
    {
        public ClientDocumentSelect Content { get; private set; }

        public void Handle(ClientDocument response)
        {
            Content = new ClientDocumentSelect
            {
                Id = response.Id,
                FileName = response.FileName,
                FilePath = response.FilePath,
                Description = response.Description?.ToUpper(),
                DocumentTypeId = response.DocumentTypeId,
                DocumentType = response.DocumentType.Description?.ToUpper(),
                StatusId = (byte)response.Status,
                Status = response.Status.GetDescription()
            };

            // Notes starts empty, so a document without issues ends with an empty string.
            Content.Notes = string.Empty;
            // Each issue appends one paragraph, in enumeration order, holding its date as dd MMM
            // yyyy in es-US upper-cased, a rejection label and the trimmed user name. Text is
            // upper-cased before HtmlEncode, so the entities HtmlEncode produces stay intact.
            foreach (var comment in response.ClientDocumentIssues)
                Content.Notes += $"<p><span style='font-weight:500; font-style: italic;'>{comment.DateTime.ToString("dd MMM yyyy", new System.Globalization.CultureInfo("es-US")).ToUpper()} - <span style='color: red;'>Rechazado</span> por {System.Net.WebUtility.HtmlEncode(comment.RegisteredBy.Trim().ToUpper())}: </span>{System.Net.WebUtility.HtmlEncode(comment.Description.ToUpper())}</p>";
        }
    }
}
