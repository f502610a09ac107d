/*
 * Defines the project notifications as MediatR records. Argument order differs between them: the
 * create and update events take the name first, and the rest take the project first.
 */
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectUseCases.Notifications;

public record ProjectCreateEvent(string CreatedBy, Project Project) : INotification;

public record ProjectUpdateEvent(string UpdatedBy, Project Project, bool ProjectIsOpen) : INotification;

public record ProjectDeleteEvent(Project Project, string DeletedBy) : INotification;

public record ProjectRegisteredEvent(Project Project, string RegisteredBy) : INotification;

public record ProjectRejectEvent(Project Project, string RejectedBy) : INotification;

public record ProjectExceptionEvent(Project Project, string RegisteredBy) : INotification;

/// <summary>
/// Both approval events carry the whole User rather than a name string.
/// </summary>
public record ProjectApprovedEvent(Project Project, User ApprovedBy) : INotification;

public record ProjectApproveByNorvatecEvent(Project Project, User ApprovedBy) : INotification;
