/*
 * At construction, lists every ProjectProcurementTypeEnum value as a catalog entry whose Id is its
 * number and Description its uppercased GetDescription text.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain._Common.Extensions;
using UseCasesDTOs._Common;

namespace Presenters.EnumPresenters;

public class ProjectProcurementTypePresenter
{
    public ProjectProcurementTypePresenter()
    {
        // Entries follow the order Enum.GetValues returns.
        Content = Enum.GetValues(typeof(ProjectProcurementTypeEnum))
            .Cast<ProjectProcurementTypeEnum>()
            .Select(t => new GenericCatalog()
            {
                Id = (int)t,
                Description = t.GetDescription()?.ToUpper()
            })
            .ToList();
    }

    public List<GenericCatalog> Content { get; }
}
