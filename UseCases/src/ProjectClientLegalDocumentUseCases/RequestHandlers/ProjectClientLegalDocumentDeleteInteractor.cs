/*
 * Deletes a project's client legal document on request. It loads the document with its project's
 * staff and business unit, and loads the requesting user with their profiles. It then checks that
 * the user may delete the document and that both the project's status and the document's status
 * allow it. Only then does it mark the entity deleted, save, and publish a deletion event. Any
 * exception raised along the way, including its own validation errors, is rethrown as a
 * GeneralException built from the inner message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;
using UseCases.ProjectClientLegalDocumentUseCases.Notifications;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;

namespace UseCases.ProjectClientLegalDocumentUseCases.RequestHandlers
{
    public class ProjectClientLegalDocumentDeleteInteractor : AsyncRequestHandler<ProjectClientLegalDocumentDeleteInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ProjectClientLegalDocumentDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            (_repository, _unitOfWork, _mediator) = (repository, unitOfWork, mediator);
        }

        /// <summary>
        /// Validation runs in order: the document exists, the user exists, the user has permission,
        /// the project status allows it, the document is not approved. The first failure stops the
        /// request before anything is deleted.
        /// </summary>
        protected override async Task Handle(ProjectClientLegalDocumentDeleteInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                //Validaciones
                var entityFromDb = (await _repository.SingleOrDefault<ProjectClientLegalDocument>(
                        p => p.Id == request.ClientLegalDocumentId,
                        new IncludeSpecificationBase<ProjectClientLegalDocument>[]
                        {
                            new()
                            {
                                // Project is loaded with StaffList for IsMember and with
                                // TelnelorBusinessUnit for its EmployeeAdminId. Each path needs
                                // its own include entry.
                                Include = x => x.Project,
                                ThenIncludes = new()
                                {
                                    x => ((Project)x).StaffList,
                                }
                            },
                            new()
                            {
                                Include = x => x.Project,
                                ThenIncludes = new()
                                {
                                    x => ((Project)x).TelnelorBusinessUnit
                                }
                            }
                        })
                ) ?? throw new GeneralException($"El registro no existe");

                // Users with status Deleted are not matched, so they fail as an invalid user below.
                var authenticatedUser = await _repository.SingleOrDefault<User>(
                    p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>[]
                     {
                        new()
                        {
                            // Employee is loaded three times so that Profile, EmployeeExtension
                            // and ExtraProfiles with their Profile are all available for the role
                            // and business-unit checks below.
                            Include = p => p.Employee,
                            ThenIncludes = new()
                            {
                                e => ((Employee)e).Profile,
                            }
                        },
                        new()
                        {
                            Include = p => p.Employee,
                            ThenIncludes = new()
                            {
                                e => ((Employee)e).EmployeeExtension
                            }
                        },
                        new()
                        {
                            Include = p => p.Employee,
                            ThenIncludes = new()
                            {
                                e => ((Employee)e).ExtraProfiles,
                                p => ((EmployeeExtraProfile)p).Profile
                            }
                        }
                     }
                );

                if (authenticatedUser is null)
                {
                    throw new GeneralException($"El usuario autenticado es inválido");
                }

                //Validar permiso (eliminar-propios)
                List<string> authenticatedUserRoles = new() { authenticatedUser.Employee.Profile.ShortName };
                // The role list joins the main profile with every extra profile. For example, a
                // main "Analyst" with an extra "PMLeader" gives ["Analyst", "PMLeader"].
                authenticatedUserRoles.AddRange(authenticatedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // Admin is tested only against the main profile, so an extra profile named Admin
                // does not grant permission here.
                var hasPermission = authenticatedUser.Employee.Profile.ShortName == "Admin";
                // The permission checks are additive: any one passing rule sets hasPermission, and
                // no later rule resets it. This rule requires a SubDirector or PMLeader role and
                // membership in the project's staff.
                if (authenticatedUserRoles.Any(r => r == "SubDirector" || r == "PMLeader")
                    && entityFromDb.Project.IsMember(authenticatedUser.EmployeeId)
                )
                {
                    hasPermission = true;
                }

                // When the employee has no EmployeeExtension the right side is null, so this
                // comparison passes only if the project's business unit id is also null.
                if (authenticatedUserRoles.Any(r => r == "SubDirector" || r == "PMLeader")
                    && entityFromDb.Project.TelnelorBusinessUnitId == authenticatedUser.Employee.EmployeeExtension?.BusinessUnitId
                )
                {
                    hasPermission = true;
                }

                // An Operational_Admin qualifies only when they are the admin employee of the
                // project's own business unit.
                if (authenticatedUserRoles.Any(r => r == "Operational_Admin")
                    && entityFromDb.Project.TelnelorBusinessUnit.EmployeeAdminId == authenticatedUser.EmployeeId
                )
                {
                    hasPermission = true;
                }

                if (!hasPermission)
                {
                    throw new GeneralException($"El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");
                }

                //Validar si el status del proyecto lo permite
                if (!new List<ProjectStatusEnum>()
                     {
                        // Only these four project statuses permit deletion; any other status is
                        // refused even for an Admin.
                        ProjectStatusEnum.Approved,
                        ProjectStatusEnum.ApprovedWithException,
                        ProjectStatusEnum.Draft,
                        ProjectStatusEnum.Rejected
                     }.Contains(entityFromDb.Project.EntityStatus)
                )
                {
                    throw new GeneralException($"El proyecto tiene un status que no permite la acción");
                }

                // Validación de estatus
                if(entityFromDb.Status == GenericFlowStatusEnum.Approved)
                {
                    // An approved document cannot be deleted, whatever the user's roles.
                    throw new GeneralException($"El documento legal ha sido aprobado, no puede ser eliminado");
                }

                // Delete only marks the entity; nothing reaches the database until
                // SaveChangesAsync below.
                _repository.Delete(entityFromDb);

                await _unitOfWork.SaveChangesAsync();

                // The event is published only after a successful save. It carries the deleted
                // entity and the deleting user's full name.
                await _mediator.Publish(new ProjectClientLegalDocumentDeleteEvent(entityFromDb, authenticatedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every failure above, including the specific validation messages, ends here. The
                // original message is passed as the second argument, and the original exception
                // object is not.
                throw new GeneralException($"Error al eliminar el documento legal del cliente", ex.Message);
            }
        }
    }
}
