/*
 * Builds the supplier list view. Each supplier becomes an item with upper-cased names and
 * category, and its status and documents enums are shown as description text. The finished list is
 * sorted by name.
 */
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain._Common.Extensions;
using UseCases._Common.Ports;
using UseCasesDTOs.Supplier;

namespace Presenters.SupplierPresenters;

public class SupplierAdvancedListPresenter : IPresenter<IEnumerable<Supplier>, List<SupplierAdvancedListItem>>, IOutputPort<IEnumerable<Supplier>>
{
    public List<SupplierAdvancedListItem> Content { get; private set; } = null!;

    public void Handle(IEnumerable<Supplier> response)
    {
        // Name, BusinessName and SupplierCategory.Description are dereferenced without null
        // checks, so a supplier missing any of them throws here. StatusId keeps the enum value
        // cast to a byte beside its Status text. Sorting uses the already upper-cased Name, so
        // inputs "beta" and "Alpha" come out as ALPHA then BETA.
        Content = response.Select(s => new SupplierAdvancedListItem
        {
            Id = s.Id,
            Name = s.Name.ToUpper(),
            BusinessName = s.BusinessName.ToUpper(),
            RegisteredInAccounting = s.RegisteredInAccounting,
            Category = s.SupplierCategory.Description.ToUpper(),
            Status = s.Status.GetDescription(),
            StatusId = (byte)s.Status,
            Documents = s.Documents.GetDescription().ToUpper()
        }).OrderBy(s => s.Name).ToList();
    }
}
