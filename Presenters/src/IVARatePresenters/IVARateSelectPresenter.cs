/*
 * Maps one IVA rate to its select view, copying id and value, upper-casing the name and giving the
 * status as its GetDescription text; Content stays null until Handle is called.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Presenters;
using UseCasesDTOs.IVARate;

namespace Presenters.IVARatePresenters
{
    public class IVARateSelectPresenter : IPresenter<IVARate, IVARateSelect>
    {
        public IVARateSelect Content { get; private set; } = null!;

        public void Handle(IVARate response)
        {
            Content = new IVARateSelect
            {
                Id = response.Id,
                RateName = response.RateName?.ToUpper(),
                RateValue = response.RateValue,
                Status = response.Status.GetDescription()
            };
        }
    }
}
