/*
 * Maps a sequence of legal document statuses to simple list items holding only id and upper-cased
 * description.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Presenters;
using UseCasesDTOs.LegalDocumentStatus;

namespace Presenters.LegalDocumentStatusPresenters
{
    public class LegalDocumentStatusSimpleListPresenter : IPresenter<IEnumerable<LegalDocumentStatus>, List<LegalDocumentStatusSimpleListItem>>
    {
        /// <summary>
        /// Reading Content before Handle runs yields null despite its non-nullable type.
        /// </summary>
        public List<LegalDocumentStatusSimpleListItem> Content { get; private set; } = null!;

        public void Handle(IEnumerable<LegalDocumentStatus> response)
        {
            Content = response.Select(t => new LegalDocumentStatusSimpleListItem
            {
                Id = t.Id,
                Description = t.Description?.ToUpper()
            }).ToList();
        }
    }
}
