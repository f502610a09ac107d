/*
 * MediatR notification carrying a TelnelorIssuer and its CreatedBy string to every registered
 * notification handler.
 */
using MediatR;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases;

namespace UseCases.TelnelorIssuerUseCases.Notifications;

public record TelnelorIssuerCreateEvent(TelnelorIssuer TelnelorIssuer, string CreatedBy) : INotification;
