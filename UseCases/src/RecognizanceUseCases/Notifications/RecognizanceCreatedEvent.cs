using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.RecognizanceUseCases.Notifications;

/// <summary>
/// Published after the change is saved; CreatedBy is the acting employee's full name.
/// </summary>
public record RecognizanceCreatedEvent(Recognizance Recognizance, string CreatedBy) : INotification;
