/*
 * Deletes a project's client payment, but only after several checks pass: the payment and the
 * logged user exist, the user's profiles give rights over the project, the project status allows
 * the change, and no linked invoice master is in approval status. Two repository queries load the
 * payment with its project data and the user with their employee profiles. The handler then
 * deletes the payment, commits through the unit of work, and publishes a deleted event with the
 * user's full name. Any exception along the way is rethrown as a GeneralException.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectClientPaymentUseCases.Notifications;
using UseCases.ProjectClientPaymentUseCases.Requests;

namespace UseCases.ProjectClientPaymentUseCases.RequestHandlers;

/// <summary>
/// MediatR handler for the delete request. It returns no value, so it reports failure only by
/// throwing.
/// </summary>
public class ProjectClientPaymentDeleteInteractor : AsyncRequestHandler<ProjectClientPaymentDeleteInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ProjectClientPaymentDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(ProjectClientPaymentDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Each include specification chains from the payment to the navigation data that the
            // permission and approval checks below read directly.
            var payment = await _repository.SingleOrDefault<ProjectClientPayment>(
                p => 
                    p.Id == request.ClientPaymentId,
                new IncludeSpecificationBase<ProjectClientPayment>[]
                {
                    new IncludeSpecificationBase<ProjectClientPayment>
                    {
                        // StaffList is loaded for IsMember, and TelnelorBusinessUnit is loaded for
                        // the Operational_Admin check. The invoice masters are loaded for the
                        // approval check before deletion. Dropping an include makes those checks
                        // see missing data.
                        Include = p => p.LegalDocument,
                        ThenIncludes = 
                        {
                            d => (d as ProjectClientLegalDocument).Project,
                            p => (p as Project).StaffList,
                        }
                    },
                    new IncludeSpecificationBase<ProjectClientPayment>
                    {
                        Include = p => p.LegalDocument,
                        ThenIncludes = 
                        {
                            d => (d as ProjectClientLegalDocument).Project,
                            p => (p as Project).TelnelorBusinessUnit,
                        }
                    },
                    new IncludeSpecificationBase<ProjectClientPayment>
                    {
                        Include = p => p.FinancialReportSection1,
                        ThenIncludes = { p => (p as BELROREN.Domain.POCOEntities.ClientInvoice.FinancialReportSection1).InvoiceMaster }
                    },
                    new IncludeSpecificationBase<ProjectClientPayment>
                    {
                        Include = p => p.FinancialReportSection2,
                        ThenIncludes = { p => (p as BELROREN.Domain.POCOEntities.ClientInvoice.FinancialReportSection2).InvoiceMaster }
                    }
                }
            );

            if (payment == null)
            {
                throw new GeneralException("El registro no existe");
            }

            // The user is matched by id, and records with Deleted status are skipped. Employee is
            // loaded with Profile, EmployeeExtension and each extra profile's Profile, because the
            // code below dereferences all of them without null checks.
            var loggedUser = await _repository.SingleOrDefault<User>(
                p => 
                    p.Id == request.LoggedUserId
                    && p.Status != GeneralStatusEnum.Deleted
                    , 
                new IncludeSpecificationBase<User>[]
                {
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee).Profile }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee).EmployeeExtension }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes = { 
                            e => (e as Employee).ExtraProfiles, 
                            p => (p as EmployeeExtraProfile).Profile 
                        }
                    }
                }
            );

            if (loggedUser == null)
            {
                throw new GeneralException("El usuario autenticado es inválido");
            }

            // Collects the short names of the main profile and every extra profile. For example,
            // main "Admin" with extra "PMLeader" gives ["Admin", "PMLeader"].
            var employeeProfiles = new List<string> { loggedUser.Employee.Profile.ShortName };
            employeeProfiles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            // Only the main profile is compared with "Admin" here. An extra profile named "Admin"
            // does not grant access by this line.
            var allowed = loggedUser.Employee.Profile.ShortName == "Admin";
            
            // The grants are cumulative: any one passing check sets allowed to true, and a later
            // failing check never sets it back. This first path needs SubDirector or PMLeader plus
            // membership in the project.
            if (employeeProfiles.Any(r => r == "SubDirector" || r == "PMLeader")
                && payment.LegalDocument.Project.IsMember(loggedUser.EmployeeId))
            {
                allowed = true;
            }

            // Second path for the same profiles: the project's business unit matches the user's,
            // even if the user is not a project member.
            if (employeeProfiles.Any(r => r == "SubDirector" || r == "PMLeader")
                && payment.LegalDocument.Project.TelnelorBusinessUnitId == loggedUser.Employee.EmployeeExtension.BusinessUnitId)
            {
                allowed = true;
            }
            
            // Operational_Admin grants access only when the user is the employee admin of the
            // project's business unit.
            if (employeeProfiles.Any(r => r == "Operational_Admin")
                && payment.LegalDocument.Project.TelnelorBusinessUnit.EmployeeAdminId == loggedUser.EmployeeId)
            {
                allowed = true;
            }

            if (!allowed)
            {
                throw new GeneralException("El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");
            }

            // Deletion is allowed only while the project is Draft, ApprovedWithException, Approved
            // or Rejected. Any other status stops the handler here.
            if (payment.LegalDocument.Project.EntityStatus is not
                    (ProjectStatusEnum.Draft
                    or ProjectStatusEnum.ApprovedWithException
                    or ProjectStatusEnum.Approved
                    or ProjectStatusEnum.Rejected))
            {
                throw new GeneralException("El proyecto tiene un status que no permite la acción");
            }

            // Because of the null-conditional chain, a missing section or invoice master counts as
            // not approved. Only a linked master whose IsApprovalStatus is true blocks the
            // deletion.
            if (payment.FinancialReportSection1?.InvoiceMaster?.IsApprovalStatus == true
                || payment.FinancialReportSection2?.InvoiceMaster?.IsApprovalStatus == true)
            {
                throw new GeneralException("El pago está vinvulado a una factura o solicitud de factura, no puede ser eliminado");
            }
            
            // Delete only stages the removal. SaveChangesAsync commits it, so if the save throws,
            // no event is published.
            _repository.Delete(payment);
            await _unitOfWork.SaveChangesAsync();

            // The payment entity is still in memory after the save and is passed to the event. The
            // cancellation token is used only here.
            await _mediator.Publish(
                new ProjectClientPaymentDeletedEvent(payment, loggedUser.Employee.FullName),
                cancellationToken
            );
        }
        catch (System.Exception e)
        {
            // This also catches the validation GeneralExceptions thrown above. Callers therefore
            // always get this outer message, with the original message passed as the second
            // argument.
            throw new GeneralException("Error al eliminar el pago del cliente", e.Message);
        }
    }
}
