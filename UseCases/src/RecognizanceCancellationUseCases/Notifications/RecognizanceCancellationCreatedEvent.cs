using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.RecognizanceCancellationUseCases.Notifications;

/// <summary>
/// Published after the change is saved; CreatedBy is the acting employee's full name.
/// </summary>
public record RecognizanceCancellationCreatedEvent(RecognizanceCancellation RecognizanceCancellation, string CreatedBy) : INotification;
