/*
 * MediatR notification pairing the TelnelorIssuer with the DeletedBy string, delivered to each
 * registered handler.
 */
using MediatR;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases;

namespace UseCases.TelnelorIssuerUseCases.Notifications;

public record TelnelorIssuerDeleteEvent(TelnelorIssuer TelnelorIssuer, string DeletedBy) : INotification;
