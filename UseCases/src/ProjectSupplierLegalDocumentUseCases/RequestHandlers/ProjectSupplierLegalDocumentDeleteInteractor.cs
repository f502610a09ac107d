/*
 * Deletes a supplier's legal document from a project, handled as a MediatR request with no return
 * value. It loads the document with its project, staff, business unit and supplier, then loads the
 * requesting user with their profiles. It checks that user's rights against the project, the
 * project's status and the document's approval status. Only when every check passes does it delete
 * the record, commit through the unit of work and publish a deleted event that carries the
 * document and the user's full name. Any failure along the way reaches the caller as one wrapped
 * GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectSupplierLegalDocumentUseCases.Notifications;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.RequestHandlers;

/// <summary>
/// Handles ProjectSupplierLegalDocumentDeleteInputPort. The request supplies the document id and
/// the id of the logged-in user.
/// </summary>
public class ProjectSupplierLegalDocumentDeleteInteractor
    : AsyncRequestHandler<ProjectSupplierLegalDocumentDeleteInputPort>
{
    /// <summary>
    /// Used for reads and for marking the delete. Nothing is written to the database until
    /// _unitOfWork saves.
    /// </summary>
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    /// <summary>
    /// Used only to publish the deleted event once the delete has been committed.
    /// </summary>
    private readonly IMediator _mediator;

    public ProjectSupplierLegalDocumentDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }
    protected override async Task Handle(ProjectSupplierLegalDocumentDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // ProjectSupplier.Project is loaded twice, once with StaffList for the membership
            // check and once with TelnelorBusinessUnit for the admin check. Supplier is loaded as
            // well, and the document is passed to the deleted event.
            var projectSupplierLegalDocument = await _repository.SingleOrDefault<ProjectSupplierLegalDocument>(
                specification: p => p.Id == request.SupplierLegalDocumentId,
                includes: new IncludeSpecificationBase<ProjectSupplierLegalDocument>[]
                {
                    new()
                    {
                        Include = d => d.ProjectSupplier,
                        ThenIncludes =
                        {
                            s => ((ProjectSupplier)s).Project,
                            x => ((Project)x).StaffList
                        }
                    },
                    new()
                    {
                        Include = d => d.ProjectSupplier,
                        ThenIncludes =
                        {
                            s => ((ProjectSupplier)s).Project,
                            x => ((Project)x).TelnelorBusinessUnit
                        }
                    },
                    new()
                    {
                        Include = d => d.ProjectSupplier,
                        ThenIncludes =
                        {
                            s => ((ProjectSupplier)s).Supplier
                        }
                    }
                }
            );

            // A missing document stops the handler before the user is loaded.
            if (projectSupplierLegalDocument is null)
                throw new GeneralException("El registro no existe");

            // Users with status Deleted are treated as missing, so they fail with the invalid-user
            // message. Employee and its Profile, EmployeeExtension and ExtraProfiles are loaded
            // here because the checks below read them without null checks.
            var authenticatedUser = (await _repository.SingleOrDefault<User>(
                specification: p => p.Id == request.LoggedUserId &&
                                p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                includes: new IncludeSpecificationBase<User>[]
                {
                    new()
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => ((Employee)e).Profile
                        }
                    },
                    new()
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => ((Employee)e).EmployeeExtension
                        }
                    },
                    new()
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => ((Employee)e).ExtraProfiles,
                            p => ((EmployeeExtraProfile)p).Profile
                        }
                    }
                }));

            if (authenticatedUser is null)
                throw new GeneralException("El usuario autenticado no es válido");

            // Collects the short names of the primary profile and of every extra profile, so the
            // role checks below match on any of them.
            var userProfiles = new List<string>
            {
                authenticatedUser.Employee.Profile.ShortName
            };
            userProfiles.AddRange(authenticatedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            // Admin is read only from the primary profile, not from userProfiles. A user whose
            // primary profile is PMLeader and whose extra profile is Admin gets no rights from
            // this line.
            bool isAuthorized = authenticatedUser.Employee.Profile.ShortName is "Admin";

            // Each rule below can only set isAuthorized to true. One matching rule is enough, and
            // the order does not change the result.
            if (userProfiles.Any(r => r is "SubDirector" or "PMLeader") && projectSupplierLegalDocument.ProjectSupplier.Project.IsMember(authenticatedUser.EmployeeId))
                isAuthorized = true;

            // A SubDirector or PMLeader may also delete when their employee extension's business
            // unit matches the project's. The null-conditional keeps a missing extension from
            // throwing.
            if (userProfiles.Any(r => r is "SubDirector" or "PMLeader") && projectSupplierLegalDocument.ProjectSupplier.Project.TelnelorBusinessUnitId == authenticatedUser.Employee.EmployeeExtension?.BusinessUnitId)
                isAuthorized = true;

            // Relies on TelnelorBusinessUnit being loaded by the second include of the document
            // query. This grants access when the user is that business unit's admin employee.
            if (userProfiles.Any(r => r is "Operational_Admin") && projectSupplierLegalDocument.ProjectSupplier.Project.TelnelorBusinessUnit.EmployeeAdminId == authenticatedUser.EmployeeId)
                isAuthorized = true;

            if (!isAuthorized)
                throw new GeneralException(
                    "El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");


            // Only projects in Approved, Draft, Rejected or ApprovedWithException status allow the
            // delete. Any other status is rejected here.
            if (projectSupplierLegalDocument.ProjectSupplier.Project.EntityStatus is not (BELROREN.Domain.Enums.ProjectStatusEnum.Approved or BELROREN.Domain.Enums.ProjectStatusEnum.Draft or BELROREN.Domain.Enums.ProjectStatusEnum.Rejected or BELROREN.Domain.Enums.ProjectStatusEnum.ApprovedWithException))
                throw new GeneralException("El proyecto tiene un status que no permite la acción");

            // Only an Approved document is blocked. Documents in any other flow status can still
            // be deleted.
            if (projectSupplierLegalDocument.Status == BELROREN.Domain.Enums.GenericFlowStatusEnum.Approved)
                throw new GeneralException("El documento legal ha sido aprobado, no puede ser eliminado");

            /*
             * Eliminamos el registro de la base de datos
             */
            _repository.Delete<ProjectSupplierLegalDocument>(projectSupplierLegalDocument);
            // The event is published only after this save succeeds. If publishing then fails, the
            // delete is already committed and the caller still receives the wrapped error.
            await _unitOfWork.SaveChangesAsync();

            await _mediator.Publish(
                new ProjectSupplierLegalDocumentDeletedEvent(projectSupplierLegalDocument, authenticatedUser.Employee.FullName),
                cancellationToken);
        }
        catch (Exception ex)
        {
            // Every exception is caught here, including the GeneralExceptions thrown above. The
            // caller sees this generic message, and the specific reason is passed along as the
            // second argument.
            throw new GeneralException("Error al eliminar el documento legal del proveedor", ex.Message);
        }
    }
}
