/*
 * MediatR notification pairing a client document with the UpdatedBy string, deliverable to several
 * handlers.
 */
using BELROREN.Domain.POCOEntities.Client;
using MediatR;

namespace UseCases.ClientDocumentUseCases.Notifications;

public record ClientDocumentUpdateEvent(ClientDocument ClientDocument, string UpdatedBy) : INotification;
