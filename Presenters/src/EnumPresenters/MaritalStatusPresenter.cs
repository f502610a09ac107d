/*
 * At construction, lists every MaritalStatusEnum value as a catalog entry whose Id is its number
 * and Description its uppercased GetDescription text.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain._Common.Extensions;
using UseCasesDTOs._Common;

namespace Presenters.EnumPresenters;

public class MaritalStatusPresenter
{
    public MaritalStatusPresenter()
    {
        Content = Enum.GetValues(typeof(MaritalStatusEnum))
            .Cast<MaritalStatusEnum>()
            .Select(t => new GenericCatalog()
            {
                Id = (int)t,
                Description = t.GetDescription()?.ToUpper()
            })
            .ToList();
    }

    /// <summary>
    /// Getter only; set once in the constructor.
    /// </summary>
    public List<GenericCatalog> Content { get; }
}
