/*
 * Updates an existing client payment of a project as a MediatR request handler. It loads the
 * payment with its legal document, project and linked invoice, refuses the edit if the project
 * status is not editable, and checks that the logged-in user may act on this project. It also
 * refuses the edit when a linked invoice is in an active status, then copies the new values, saves
 * through the unit of work and publishes an updated event. The event is published only after the
 * save completes, and every failure leaves the method as a GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCasesDTOs.ProjectClientPayment;
using UseCases.ProjectClientPaymentUseCases.Requests;
using UseCases.ProjectClientPaymentUseCases.Notifications;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities;

namespace UseCases.ProjectClientPaymentUseCases.RequestHandlers;
public class ProjectClientPaymentUpdateInteractor : AsyncRequestHandler<ProjectClientPaymentUpdateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ProjectClientPaymentUpdateInteractor(ITelnelorRepository repository,
        IUnitOfWork unitOfWork,
        IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected async override Task Handle(ProjectClientPaymentUpdateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Two include chains go through LegalDocument to Project, one reaching StaffList and
            // one reaching TelnelorBusinessUnit, and a third reaches FinancialReportSection1's
            // InvoiceMaster; the status, membership and invoice checks below read these
            // navigations.
            var payment = await _repository.SingleOrDefault(
                p => p.Id == request.ClientPayment.Id,
                new IncludeSpecificationBase<ProjectClientPayment>[]{
                    new IncludeSpecificationBase<ProjectClientPayment>
                    {
                        Include = p => p.LegalDocument,
                        ThenIncludes =
                        {
                            d => (d as ProjectClientLegalDocument).Project,
                            p => (p as Project).StaffList
                        }
                    },
                    new IncludeSpecificationBase<ProjectClientPayment>
                    {
                        Include = p => p.LegalDocument,
                        ThenIncludes =
                        {
                            d => (d as ProjectClientLegalDocument).Project,
                            p => (p as Project).TelnelorBusinessUnit
                        }
                    },
                    new IncludeSpecificationBase<ProjectClientPayment>
                    {
                        Include = p => p.FinancialReportSection1,
                        ThenIncludes =
                        {
                            p => (p as FinancialReportSection1).InvoiceMaster
                        }
                    }
                });
            if (payment is null)
                throw new GeneralException("El registro no existe");

            // Editing is allowed only while the project is in one of these four statuses;
            // every other status is refused.
            if (!new ProjectStatusEnum[] {
                ProjectStatusEnum.Draft,
                ProjectStatusEnum.Approved,
                ProjectStatusEnum.Rejected,
                ProjectStatusEnum.ApprovedWithException
            }.Contains(payment.LegalDocument.Project.EntityStatus))
                throw new GeneralException($"El proyecto se encuentra en status {payment.LegalDocument.Project.EntityStatus.GetDescription()} y no se le puede actualizar información del cliente");

            // A user whose Status is Deleted is treated as not found. The includes load the main
            // profile, the employee extension with its business unit and the extra profiles, all
            // of which the permission checks read.
            var loggedUser = await _repository.SingleOrDefault<User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>[]{
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => (e as Employee).Profile
                        }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => (e as Employee).EmployeeExtension
                        }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => (e as Employee).ExtraProfiles,
                            p => (p as EmployeeExtraProfile).Profile
                        }
                    }
                });
            if (loggedUser is null)
                throw new GeneralException("El usuario autenticado no es válido");

            // Roles are the main profile's short name plus every extra profile's short name;
            // duplicates do no harm because the checks below only use Any.
            var roles = new List<string>() { loggedUser.Employee.Profile.ShortName };
            roles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
            // Only a main profile named "Admin" grants access outright; an extra profile named
            // "Admin" does not, since this compares Profile alone.
            var isMember = loggedUser.Employee.Profile.ShortName == "Admin";

            // Each of the three checks below can only set isMember to true, never back to false,
            // so passing any one is enough. For example, a user whose extra profile is "PMLeader"
            // and whose business unit matches the project's passes even if IsMember returns false.
            if (roles.Any(r => r is "SubDirector" or "PMLeader")
                && payment.LegalDocument.Project.IsMember(loggedUser.EmployeeId))
                isMember = true;

            if (roles.Any(r => r is "SubDirector" or "PMLeader")
                && payment.LegalDocument.Project.TelnelorBusinessUnitId == loggedUser.Employee.EmployeeExtension.BusinessUnitId)
                isMember = true;

            // An "Operational_Admin" passes only when the user is the admin employee of the
            // project's business unit.
            if (roles.Any(r => r is "Operational_Admin")
                && payment.LegalDocument.Project.TelnelorBusinessUnit.EmployeeAdminId == loggedUser.EmployeeId)
                isMember = true;

            if (!isMember)
                throw new GeneralException("El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");

            // The null-conditional chain lets a payment with no report section or no invoice
            // through; only an invoice in one of these six statuses blocks the edit.
            if (payment.FinancialReportSection1?.InvoiceMaster?.Status is InvoiceStatusEnum.Draft
                or InvoiceStatusEnum.Pending
                or InvoiceStatusEnum.RequestApproved
                or InvoiceStatusEnum.Requested 
                or InvoiceStatusEnum.Approved
                or InvoiceStatusEnum.Issued)
                throw new GeneralException("El pago está vinvulado a una factura o solicitud de factura, no puede ser modificado");

            // Only these six fields change; every other property of the loaded payment is saved as
            // loaded.
            payment.Month = request.ClientPayment.Month;
            payment.Year = request.ClientPayment.Year;
            payment.Concept = request.ClientPayment.Concept;
            payment.SubTotal = request.ClientPayment.SubTotal;
            payment.Comments = request.ClientPayment.Comments;
            // Period is the year followed by a two-digit month number. If Year is 2024 and
            // GetMonthInt returns 3 for the upper-cased month name, the result is "202403";
            // PadLeft turns single-digit months into two characters.
            payment.Period = $"{request.ClientPayment.Year}{request.ClientPayment.Month.ToUpper().GetMonthInt().ToString().PadLeft(2, '0')}";

            _repository.Update<ProjectClientPayment>(payment);

            await _unitOfWork.SaveChangesAsync();

            // The event carries the saved payment and the editor's full name.
            await _mediator.Publish(new ProjectClientPaymentUpdatedEvent(payment, loggedUser.Employee.FullName), cancellationToken);

        }
        catch (Exception e)
        {
            // Every exception, including the GeneralExceptions thrown above, is rewrapped with a
            // general message, and only the inner exception's Message is passed on.
            throw new GeneralException("Error al actualizar información del pago del cliente", e.Message);
        }
    }
}
