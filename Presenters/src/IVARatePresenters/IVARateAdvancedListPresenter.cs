/*
 * Maps a sequence of IVA rates to advanced list items, keeping id and value, upper-casing the name
 * and giving the status as its GetDescription text.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Presenters;
using UseCasesDTOs.IVARate;

namespace Presenters.IVARatePresenters
{
    public class IVARateAdvancedListPresenter : IPresenter<IEnumerable<IVARate>, List<IVARateAdvancedListItem>>
    {
        /// <summary>
        /// Content is null until Handle assigns it, despite its non-nullable type.
        /// </summary>
        public List<IVARateAdvancedListItem> Content { get; private set; } = null!;

        public void Handle(IEnumerable<IVARate> response)
        {
            Content = response.Select(t => new IVARateAdvancedListItem
            {
                Id = t.Id,
                RateName = t.RateName?.ToUpper(),
                RateValue = t.RateValue,
                Status = t.Status.GetDescription()
            }).ToList();
        }
    }
}
