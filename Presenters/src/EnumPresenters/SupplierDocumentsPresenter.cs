/*
 * At construction, lists every SupplierDocumentsEnum value as a catalog entry whose Id is its
 * number and Description its uppercased GetDescription text.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain._Common.Extensions;
using UseCasesDTOs._Common;

namespace Presenters.EnumPresenters;

public class SupplierDocumentsPresenter
{
    public SupplierDocumentsPresenter()
    {
        // Entries end up in reverse alphabetical order of description.
        Content = Enum.GetValues(typeof(SupplierDocumentsEnum))
            .Cast<SupplierDocumentsEnum>()
            .Select(t => new GenericCatalog()
            {
                Id = (int)t,
                Description = t.GetDescription()?.ToUpper()
            })
            .OrderByDescending(t => t.Description)
            .ToList();
    }

    public List<GenericCatalog> Content { get; }
}
