/*
 * Converts supplier legal document file entities into DTOs, copying Id, file name, path and
 * comments one-to-one and storing the list in Content.
 */
using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectSupplierLegalDocument;

namespace Presenters.ProjectSupplierLegalDocumentFilePresenters
{
    public class SupplierLegalDocumentFileAdvancedListPresenter : IPresenter<IEnumerable<SupplierLegalDocumentFile>, List<SupplierLegalDocumentFileDto>>
    {
        public List<SupplierLegalDocumentFileDto> Content { get; private set; }

        public void Handle(IEnumerable<SupplierLegalDocumentFile> response)
        {
            // Output keeps input order, and an empty input yields an empty list rather than null.
            Content = response.Select(f => new SupplierLegalDocumentFileDto
            {
                Id = f.Id,
                FileName = f.FileName,
                FilePath = f.FilePath,
                Comments = f.Comments
            }).ToList();
        }
    }
}
