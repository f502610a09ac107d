/*
 * At construction, lists every WorkModalityEnum value as a catalog entry whose Id is its number
 * and Description its uppercased GetDescription text.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain._Common.Extensions;
using UseCasesDTOs._Common;

namespace Presenters.EnumPresenters;

public class WorkModalityPresenter
{
    public WorkModalityPresenter()
    {
        Content = Enum.GetValues(typeof(WorkModalityEnum))
            .Cast<WorkModalityEnum>()
            .Select(t => new GenericCatalog()
            {
                Id = (int)t,
                Description = t.GetDescription()?.ToUpper()
            })
            .ToList();
    }

    public List<GenericCatalog> Content { get; }
}
