/*
 * Contract for delivering a Notification to people chosen by project, employee, business unit,
 * client or supplier invoice, or global profiles. It mirrors the email contract's targeting,
 * taking a Notification in place of body and subject.
 */
using BELROREN.Domain.POCOEntities;

namespace Domain.Services.Interfaces;

public interface INotificationService
{
    Task NotifyByProject(List<string> profiles, IEnumerable<string> globalProfiles, int projectId, Notification notification);
    Task NotifyByEmployee(IEnumerable<string> profiles, int employeeId, Notification notification);
    Task NotifyByBusinessUnit(int businessUnitId, Notification notification, bool toOperational, bool toLeader);
    Task NotifyByClientInvoice(List<string> profiles, IEnumerable<string> globalProfiles, int invoiceId, Notification notification, bool notifyToOwner = true);
    Task NotifyByGlobalProfiles(IEnumerable<string> profiles, Notification notification);
    Task NotifyBySupplierInvoice(List<string> profiles, IEnumerable<string> globalProfiles, int invoiceId, Notification notification, bool notifyToOwner = true);
}
