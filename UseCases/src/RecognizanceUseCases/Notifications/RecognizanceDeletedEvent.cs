using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.RecognizanceUseCases.Notifications;

/// <summary>
/// Published after the change is saved; DeletedBy is the acting employee's full name.
/// </summary>
public record RecognizanceDeletedEvent(Recognizance Recognizance, string DeletedBy) : INotification;
