/*
 * Declares immutable MediatR notifications, each pairing the affected ClientBusiness with who
 * acted on it; publishing one through MediatR hands it to every registered INotificationHandler
 * for that record type, so adding a record here does nothing until a handler for it exists.
 */
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Client;
using MediatR;

namespace UseCases.ClientBusinessUseCases.Notifications;
public record ClientBusCreateEvent(ClientBusiness ClientBusiness, string CreatedBy) : INotification;
public record ClientBusinessDeleteEvent(ClientBusiness ClientBusiness, string DeletedBy) : INotification;
public record ClientBusinessAfterApproveEvent(ClientBusiness ClientBusiness, string ApprovedBy) : INotification;
public record ClientBusinessAfterForApprovalEvent(ClientBusiness ClientBusiness, string UpdatedBy) : INotification;
/// <summary>
/// This record and ClientBusinessApproveEvent carry a whole User instead of an actor name string,
/// so their handlers get the User object rather than just a name.
/// </summary>
public record ClientBusinessForApprovalEvent(ClientBusiness ClientBusiness, User LoggedUser) : INotification;
public record ClientBusinessApproveEvent(ClientBusiness ClientBusiness, User LoggedUser) : INotification;
public record ClientBusinessRejectEvent(ClientBusiness ClientBusiness, string RejectedBy) : INotification;
public record ClientBusinessSetActiveEvent(ClientBusiness ClientBusiness, string ActivatedBy) : INotification;
public record ClientBusinessUpdateEvent(ClientBusiness ClientBusiness, string UpdatedBy) : INotification;
public record ClientBusinessSetInactiveEvent(ClientBusiness ClientBusiness, string InactivatedBy) : INotification;
