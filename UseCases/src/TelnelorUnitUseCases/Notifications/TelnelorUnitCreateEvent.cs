/*
 * MediatR notification carrying the created TelnelorUnit and creator's name to any handlers.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.TelnelorUnitUseCases.Notifications;

public record TelnelorUnitCreateEvent (TelnelorUnit TelnelorUnit, string CreatedBy) : INotification;
