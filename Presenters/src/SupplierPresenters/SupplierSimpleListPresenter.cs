/*
 * Reduces suppliers to id and name pairs for a simple list. The displayed name is the upper-cased
 * BusinessName, not Name, and a null BusinessName stays null. Order follows the input.
 */
using BELROREN.Domain.POCOEntities.Supplier;
using UseCases._Common.Ports;
using UseCasesDTOs.Supplier;

namespace Presenters.SupplierPresenters;

public class SupplierSimpleListPresenter : IOutputPort<IEnumerable<Supplier>>, IPresenter<IEnumerable<Supplier>, List<SupplierSimpleListItem>>
{
    public List<SupplierSimpleListItem> Content { get; private set; } = null!;

    public void Handle(IEnumerable<Supplier> response)
    {
        // ToList runs the projection now, so an empty input gives an empty list.
        Content = response.Select(s => new SupplierSimpleListItem
        {
            Id = s.Id,
            Name = s.BusinessName?.ToUpper()
        }).ToList();
    }
}
