using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.RecognizanceCancellationUseCases.Notifications;

/// <summary>
/// Published after the change is saved; UpdatedBy is the acting employee's full name.
/// </summary>
public record RecognizanceCancellationUpdatedEvent(RecognizanceCancellation RecognizanceCancellation, string UpdatedBy) : INotification;
