/*
 * MediatR notification that hands registered handlers the TelnelorIssuer together with the
 * UpdatedBy string.
 */
using MediatR;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases;

namespace UseCases.TelnelorIssuerUseCases.Notifications;

public record TelnelorIssuerUpdateEvent(TelnelorIssuer TelnelorIssuer, string UpdatedBy) : INotification;
