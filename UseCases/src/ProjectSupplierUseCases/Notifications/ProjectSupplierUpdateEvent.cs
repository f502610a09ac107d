using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectSupplierUseCases.Notifications;

/// <summary>
/// PaymentDaysChanged tells whether the update changed the supplier's payment days.
/// </summary>
public record ProjectSupplierUpdateEvent(ProjectSupplier ProjectSupplier, string UpdatedBy, bool PaymentDaysChanged) : INotification;
