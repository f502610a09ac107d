using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.RecognizanceUseCases.Notifications;

/// <summary>
/// Published after the change is saved; UpdatedBy is the acting employee's full name.
/// </summary>
public record RecognizanceUpdateEvent(Recognizance Recognizance, string UpdatedBy) : INotification;
