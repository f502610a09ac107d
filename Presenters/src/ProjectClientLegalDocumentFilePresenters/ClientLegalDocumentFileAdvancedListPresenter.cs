/*
 * Copies client legal document file records into DTOs with Id, file name, path and comments,
 * keeping each value as-is and the input order.
 */
using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectClientLegalDocument;

namespace Presenters.ProjectClientLegalDocumentFilePresenters
{
    public class ClientLegalDocumentFileAdvancedListPresenter :
        IPresenter<IEnumerable<ClientLegalDocumentFile>, List<ClientLegalDocumentFileDto>>
    {
        public void Handle(IEnumerable<ClientLegalDocumentFile> response)
        {
            // No text is upper-cased or trimmed here, so file names and paths keep their exact
            // casing.
            Content = response
                .Select(f => new ClientLegalDocumentFileDto
                {
                    Id = f.Id,
                    FileName = f.FileName,
                    FilePath = f.FilePath,
                    Comments = f.Comments,
                })
                .ToList();
        }
        /// <summary>
        /// Stays null until Handle runs; reading it earlier gives null despite the non-nullable
        /// type.
        /// </summary>
        public List<ClientLegalDocumentFileDto> Content { get; private set; } = null!;
    }
}
