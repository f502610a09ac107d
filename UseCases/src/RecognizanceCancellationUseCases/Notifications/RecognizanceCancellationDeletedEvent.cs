using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.RecognizanceCancellationUseCases.Notifications;

/// <summary>
/// Published after the change is saved; DeletedBy is the acting employee's full name.
/// </summary>
public record RecognizanceCancellationDeletedEvent(RecognizanceCancellation RecognizanceCancellation, string DeletedBy) : INotification;
