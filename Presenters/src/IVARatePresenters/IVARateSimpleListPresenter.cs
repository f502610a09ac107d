/*
 * Maps a sequence of IVA rates to simple list items holding id, upper-cased name and value,
 * without the status field the advanced list carries.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Presenters;
using UseCasesDTOs.IVARate;

namespace Presenters.IVARatePresenters
{
    public class IVARateSimpleListPresenter : IPresenter<IEnumerable<IVARate>, List<IVARateSimpleListItem>>
    {
        public List<IVARateSimpleListItem> Content { get; private set; } = null!;

        public void Handle(IEnumerable<IVARate> response)
        {
            // A null RateName stays null rather than throwing.
            Content = response.Select(t => new IVARateSimpleListItem
            {
                Id = t.Id,
                RateName = t.RateName?.ToUpper(),
                RateValue = t.RateValue
            }).ToList();
        }
    }
}
