/*
 * A client payment list paired with its pending balance as preformatted text.
 */
namespace UseCasesDTOs.ProjectClientPayment;

public class ProjectClientPaymentAdvancedList
{
    public string PendingBalance { get; set; }
    public List<ProjectClientPaymentAdvancedListItem> ClientPayments { get; set; } = new();
}
