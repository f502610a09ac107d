/*
 * At construction, lists every ResponsiveLetterEnum value as a catalog entry whose Id is its
 * number and Description its uppercased GetDescription text.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain._Common.Extensions;
using UseCasesDTOs._Common;

namespace Presenters.EnumPresenters;

public class ResponsiveLetterPresenter
{
    public ResponsiveLetterPresenter()
    {
        Content = Enum.GetValues(typeof(ResponsiveLetterEnum))
            .Cast<ResponsiveLetterEnum>()
            .Select(t => new GenericCatalog()
            {
                Id = (int)t,
                Description = t.GetDescription()?.ToUpper()
            })
            .ToList();
    }

    /// <summary>
    /// Assigned only in the constructor.
    /// </summary>
    public List<GenericCatalog> Content { get; }
}
