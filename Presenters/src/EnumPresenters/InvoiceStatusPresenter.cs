/*
 * At construction, lists every InvoiceStatusEnum value as a catalog entry: Id is its number,
 * Description its uppercased GetIndividualDescription text.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain._Common.Extensions;
using UseCasesDTOs._Common;

namespace Presenters.EnumPresenters;

public class InvoiceStatusPresenter
{
    public InvoiceStatusPresenter()
    {
        // Entries follow the order Enum.GetValues returns, sorted by underlying value.
        Content = Enum.GetValues(typeof(InvoiceStatusEnum))
            .Cast<InvoiceStatusEnum>()
            .Select(t => new GenericCatalog()
            {
                Id = (int)t,
                Description = t.GetIndividualDescription()?.ToUpper()
            })
            .ToList();
    }

    public List<GenericCatalog> Content { get; }
}
