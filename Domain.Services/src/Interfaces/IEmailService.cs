/*
 * Contract for emailing a body and subject to people chosen by project, employee, business unit,
 * client or supplier invoice, or global profiles. The profile lists select who is included, and
 * notifyToOwner defaults to true for both invoice kinds.
 */
namespace Domain.Services.Interfaces;

public interface IEmailService
{
    Task NotifyByProject(List<string> profiles, IEnumerable<string> globalProfiles, int projectId, string body, string subject);
    Task NotifyByEmployee(IEnumerable<string> profiles, int employeeId, string body, string subject);
    Task NotifyByBusinessUnit(int businessUnitId, string body, string subject, bool toOperational, bool toLeader);
    Task NotifyByClientInvoice(List<string> profiles, IEnumerable<string> globalProfiles, int invoiceId, string body, string subject, bool notifyToOwner = true);
    Task NotifyByGlobalProfiles(IEnumerable<string> profiles, string body, string subject);
    Task NotifyBySupplierInvoice(List<string> profiles, IEnumerable<string> globalProfiles, int invoiceId, string body, string subject, bool notifyToOwner = true);
}
