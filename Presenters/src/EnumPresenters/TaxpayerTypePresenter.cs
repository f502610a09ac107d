/*
 * At construction, lists every TaxpayerTypeEnum value as a catalog entry whose Id is its number
 * and Description its uppercased GetDescription text.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain._Common.Extensions;
using UseCasesDTOs._Common;

namespace Presenters.EnumPresenters;

public class TaxpayerTypePresenter
{
    public TaxpayerTypePresenter()
    {
        Content = Enum.GetValues(typeof(TaxpayerTypeEnum))
            .Cast<TaxpayerTypeEnum>()
            .Select(t => new GenericCatalog()
            {
                Id = (int)t,
                Description = t.GetDescription()?.ToUpper()
            })
            .ToList();
    }

    public List<GenericCatalog> Content { get; }
}
