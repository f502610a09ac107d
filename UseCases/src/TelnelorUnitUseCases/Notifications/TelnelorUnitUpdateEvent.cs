/*
 * MediatR notification carrying the updated TelnelorUnit and updater's name to any handlers.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.TelnelorUnitUseCases.Notifications;

public record TelnelorUnitUpdateEvent (TelnelorUnit TelnelorUnit, string UpdatedBy) : INotification;
