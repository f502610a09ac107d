/*
 * Maps a sequence of legal document statuses to advanced list items with id, upper-cased
 * description and the status's GetDescription text.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Presenters;
using UseCasesDTOs.LegalDocumentStatus;

namespace Presenters.LegalDocumentStatusPresenters
{
    public class LegalDocumentStatusAdvancedListPresenter : IPresenter<IEnumerable<LegalDocumentStatus>, List<LegalDocumentStatusAdvancedListItem>>
    {
        public List<LegalDocumentStatusAdvancedListItem> Content { get; private set; } = null!;

        public void Handle(IEnumerable<LegalDocumentStatus> response)
        {
            // ToList runs the query here, so Content is a fixed snapshot that later changes to the
            // source sequence do not reach.
            Content = response.Select(t => new LegalDocumentStatusAdvancedListItem
            {
                Id = t.Id,
                Description = t.Description?.ToUpper(),
                Status = t.Status.GetDescription()
            }).ToList();
        }
    }
}
