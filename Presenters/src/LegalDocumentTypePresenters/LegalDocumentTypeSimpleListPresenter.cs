/*
 * Maps a sequence of legal document types to simple list items of id and upper-cased description,
 * leaving out the Required flag and status.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Presenters;
using UseCasesDTOs.LegalDocumentType;

namespace Presenters.LegalDocumentTypePresenters
{
    public class LegalDocumentTypeSimpleListPresenter : IPresenter<IEnumerable<LegalDocumentType>, List<LegalDocumentTypeSimpleListItem>>
    {
        public List<LegalDocumentTypeSimpleListItem> Content { get; private set; } = null!;

        public void Handle(IEnumerable<LegalDocumentType> response)
        {
            // Null descriptions stay null in the output.
            Content = response.Select(t => new LegalDocumentTypeSimpleListItem
            {
                Id = t.Id,
                Description = t.Description?.ToUpper()
            }).ToList();
        }
    }
}
