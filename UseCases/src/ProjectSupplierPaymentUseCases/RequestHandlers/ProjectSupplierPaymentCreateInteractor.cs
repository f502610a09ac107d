/*
 * Creates a planned supplier payment for a project supplier's legal document. The legal document
 * is loaded with its supplier, project, staff list and business unit. The project's status is
 * checked, then the logged user is loaded with all their profiles and checked against role rules
 * before the payment is saved. After the save, a created event is published through the mediator.
 * Any exception raised along the way, including the validation errors thrown here, is rethrown as
 * a single GeneralException carrying the inner message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectSupplierPaymentUseCases.Notifications;
using UseCases.ProjectSupplierPaymentUseCases.Requests;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Exceptions;

namespace UseCases.ProjectSupplierPaymentUseCases.RequestHandlers;


/// <summary>
/// Handles the create request without returning a value, so callers learn of failure only through
/// the thrown GeneralException.
/// </summary>
public class ProjectSupplierPaymentCreateInteractor : AsyncRequestHandler<ProjectSupplierPaymentCreateInputPort>
{

    private readonly ITelnelorRepository _repository;

    private readonly IUnitOfWork _unitOfWork;

    private readonly IMediator _mediator;

    public ProjectSupplierPaymentCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    /// <summary>
    /// Runs lookup, status check, authorization, save and publish in that order, and stops at the
    /// first failing step.
    /// </summary>
    protected override async Task Handle(ProjectSupplierPaymentCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The three include specifications each load one navigation path; the status,
            // membership and business-unit checks below read through this graph.
            var legalDocument = await _repository.SingleOrDefault<ProjectSupplierLegalDocument>(p => p.Id == request.SupplierLegalDocumentId,
                new IncludeSpecificationBase<ProjectSupplierLegalDocument>
                {
                    Include = p => p.ProjectSupplier,
                    ThenIncludes = { s => (s as ProjectSupplier).Project, p => (p as Project).StaffList }
                }, new IncludeSpecificationBase<ProjectSupplierLegalDocument>
                {
                    Include = p => p.ProjectSupplier,
                    ThenIncludes = { s => (s as ProjectSupplier).Project, p => (p as Project).TelnelorBusinessUnit }
                }, new IncludeSpecificationBase<ProjectSupplierLegalDocument>
                {
                    Include = p => p.ProjectSupplier,
                    ThenIncludes = { s => (s as ProjectSupplier).Supplier }
                });

            if (legalDocument == null)
            {
                throw new GeneralException("El documento legal del proveedor es inválido");
            }

            // Only Draft, Approved, ApprovedWithException and Rejected projects accept a new
            // payment. Any other status throws with that status's description in the message.
            if (legalDocument.ProjectSupplier.Project.EntityStatus != ProjectStatusEnum.Draft
                && legalDocument.ProjectSupplier.Project.EntityStatus != ProjectStatusEnum.Approved
                && legalDocument.ProjectSupplier.Project.EntityStatus != ProjectStatusEnum.ApprovedWithException
                && legalDocument.ProjectSupplier.Project.EntityStatus != ProjectStatusEnum.Rejected)
            {
                throw new GeneralException($"El proyecto se encuentra en status {legalDocument.ProjectSupplier.Project.EntityStatus.GetDescription()} y no se le puede actualizar información del proveedor");
            }

            // A user with status Deleted is treated the same as one not found.
            var user = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
                {
                    Include = p => p.Employee,
                    ThenIncludes = { e => (e as Employee).Profile }
                }, new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
                {
                    Include = p => p.Employee,
                    ThenIncludes = { e => (e as Employee).EmployeeExtension }
                }, new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
                {
                    Include = p => p.Employee,
                    ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile }
                });

            if (user == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // Roles combine the primary profile with every extra profile, so a role held only as
            // an extra profile still counts for the checks below.
            var roles = new List<string>();
            roles.Add(user.Employee.Profile.ShortName);
            roles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            // Admin is recognised only on the primary profile. Each later check can only set the
            // flag to true, so any one passing rule authorizes the user.
            var isValidRole = user.Employee.Profile.ShortName == "Admin";
            if (roles.Any(r => r == "SubDirector" || r == "PMLeader") && legalDocument.ProjectSupplier.Project.IsMember(user.EmployeeId))
            {
                isValidRole = true;
            }

            // A SubDirector or PMLeader passes either as a project member or by sharing the
            // project's business unit.
            if (roles.Any(r => r == "SubDirector" || r == "PMLeader") && legalDocument.ProjectSupplier.Project.TelnelorBusinessUnitId == user.Employee.EmployeeExtension.BusinessUnitId)
            {
                isValidRole = true;
            }

            // Operational_Admin passes only when the user is the employee set as admin of the
            // project's business unit.
            if (roles.Any(r => r == "Operational_Admin") && legalDocument.ProjectSupplier.Project.TelnelorBusinessUnit.EmployeeAdminId == user.EmployeeId)
            {
                isValidRole = true;
            }

            if (!isValidRole)
            {
                throw new GeneralException("El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");
            }

            // New payments always start as Planned. Period joins Year with a two-digit month taken
            // from the upper-cased month name. For example, a month number of 3 pads to "03" and
            // is appended to Year.
            var supplierPayment = new ProjectSupplierPayment
            {
                Month = request.SupplierPayment.Month,
                Year = request.SupplierPayment.Year,
                Concept = request.SupplierPayment.Concept,
                SubTotal = request.SupplierPayment.SubTotal,
                Comments = request.SupplierPayment.Comments,
                Status = PaymentStatusEnum.Planned,
                LegalDocument = legalDocument,
                Period = $"{request.SupplierPayment.Year}{request.SupplierPayment.Month.ToUpper().GetMonthInt().ToString().PadLeft(2, '0')}"
            };

            await _repository.Create(supplierPayment);
            // Saving before publishing means the event carries a stored payment. If publishing
            // fails, the save has already happened and the error is still wrapped below.
            await _unitOfWork.SaveChangesAsync();

            await _mediator.Publish(new ProjectSupplierPaymentCreatedEvent(supplierPayment, user.Employee.FullName), cancellationToken);

        }
        catch (Exception e)
        {

            // Every failure, including the validation errors above, surfaces under this one
            // message, with the original message passed as the second argument.
            throw new GeneralException("Error al crear el pago del cliente", e.Message);
        }
    }
}
