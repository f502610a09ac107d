/*
 * MediatR notification pairing a client document with the RejectedBy string, deliverable to
 * several handlers.
 */
using BELROREN.Domain.POCOEntities.Client;
using MediatR;

namespace UseCases.ClientDocumentUseCases.Notifications;

public record ClientDocumentRejectEvent(ClientDocument ClientDocument, string RejectedBy) : INotification;
