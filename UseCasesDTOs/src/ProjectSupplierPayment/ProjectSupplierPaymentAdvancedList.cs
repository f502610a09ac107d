/*
 * Supplier payments with a pending balance as text; the list has no initializer and is null until
 * assigned.
 */
namespace UseCasesDTOs.ProjectSupplierPayment;

public class ProjectSupplierPaymentAdvancedList
{
    public string PendingBalance { get; set; }
    public List<ProjectSupplierPaymentAdvancedListItem> SupplierPayments { get; set; }
}
