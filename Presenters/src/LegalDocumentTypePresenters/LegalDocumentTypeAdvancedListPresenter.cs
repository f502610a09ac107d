/*
 * Maps a sequence of legal document types to advanced list items, copying id and the Required
 * flag, upper-casing the description and giving status as its GetDescription text.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Presenters;
using UseCasesDTOs.LegalDocumentType;

namespace Presenters.LegalDocumentTypePresenters
{
    public class LegalDocumentTypeAdvancedListPresenter : IPresenter<IEnumerable<LegalDocumentType>, List<LegalDocumentTypeAdvancedListItem>>
    {
        public List<LegalDocumentTypeAdvancedListItem> Content { get; private set; } = null!;

        public void Handle(IEnumerable<LegalDocumentType> response)
        {
            // An empty input gives an empty list, not null.
            Content = response.Select(t => new LegalDocumentTypeAdvancedListItem
            {
                Id = t.Id,
                Description = t.Description?.ToUpper(),
                Required = t.Required,
                Status = t.Status.GetDescription()
            }).ToList();
        }
    }
}
