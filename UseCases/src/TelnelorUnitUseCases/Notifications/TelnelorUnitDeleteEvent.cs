/*
 * MediatR notification carrying the deleted TelnelorUnit and deleter's name to any handlers.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.TelnelorUnitUseCases.Notifications;

public record TelnelorUnitDeleteEvent (TelnelorUnit TelnelorUnit, string DeletedBy) : INotification;
