/*
 * Applies an edit request to one supplier legal document of a project, then saves and announces
 * it. The handler loads the document with its project, supplier and payments, and rejects the edit
 * if the project status does not allow changes. It also rejects the caller if their roles give no
 * link to the project. Changes to the catalog values are checked against the catalogs, and dates
 * must fall inside the project period. A flag records whether anything changed, and only then are
 * changes committed and an updated event published.
 */
using System.Linq.Expressions;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectSupplierLegalDocumentUseCases.Notifications;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.RequestHandlers;

/// <summary>
/// MediatR request handler with no response value; every outcome other than success is reported by
/// throwing GeneralException.
/// </summary>
public class ProjectSupplierLegalDocumentUpdateInteractor : AsyncRequestHandler<ProjectSupplierLegalDocumentUpdateInputPort>
{
    private readonly ITelnelorRepository _repository;
    /// <summary>
    /// No explicit update call is made; the loaded entities are edited in place and then committed
    /// through SaveChangesAsync on this unit of work.
    /// </summary>
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ProjectSupplierLegalDocumentUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    /// <summary>
    /// The order is load, status gate, permission gate, field updates, then save. Each gate throws
    /// before any field is touched.
    /// </summary>
    protected override async Task Handle(ProjectSupplierLegalDocumentUpdateInputPort request, CancellationToken cancellationToken) {
        try
        {
            bool isUpdated = false;
            // The includes load the project with its staff and business unit, plus the supplier and the payments.
            // The status and permission checks below read those navigations.
            var supplierLegalDocument = await _repository.SingleOrDefault(
                p => p.Id == request.SupplierLegalDocument.Id, 
                new IncludeSpecificationBase<ProjectSupplierLegalDocument>() { 
                    Include = d => d.ProjectSupplier, 
                    ThenIncludes = { 
                        s => (s as ProjectSupplier).Project, p => (p as Project).StaffList
                    } 
                }, new IncludeSpecificationBase<ProjectSupplierLegalDocument>() { 
                    Include = d => d.ProjectSupplier, 
                    ThenIncludes = { 
                        s => (s as ProjectSupplier).Project, p => (p as Project).TelnelorBusinessUnit
                    } 
                }, new IncludeSpecificationBase<ProjectSupplierLegalDocument>() { 
                    Include = d => d.ProjectSupplier, 
                    ThenIncludes = { 
                        s => (s as ProjectSupplier).Supplier
                    } 
                }, new IncludeSpecificationBase<ProjectSupplierLegalDocument>() { 
                    Include = d => d.SupplierPayments
                }
            );
            if (supplierLegalDocument == null)
                throw new GeneralException("El registro no existe");

            // Only Draft, Approved, Rejected and ApprovedWithException projects accept edits; any
            // other status throws with the status description in the message.
            if (supplierLegalDocument.ProjectSupplier.Project.EntityStatus != ProjectStatusEnum.Draft
                && supplierLegalDocument.ProjectSupplier.Project.EntityStatus != ProjectStatusEnum.Approved
                && supplierLegalDocument.ProjectSupplier.Project.EntityStatus != ProjectStatusEnum.Rejected
                && supplierLegalDocument.ProjectSupplier.Project.EntityStatus != ProjectStatusEnum.ApprovedWithException)
            {
                throw new GeneralException($"El proyecto se encuentra en status {supplierLegalDocument.ProjectSupplier.Project.EntityStatus.GetDescription()} y no se le puede actualizar información del proveedor");
            }

            // Deleted users are treated as missing. The employee's profile, extension and extra
            // profiles are loaded for the role checks.
            var loggedUser = await _repository.SingleOrDefault(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, 
                new IncludeSpecificationBase<User>() { 
                    Include = p => p.Employee, 
                    ThenIncludes = { 
                        e => (e as Employee).Profile
                    } 
                }, new IncludeSpecificationBase<User>() { 
                    Include = p => p.Employee, 
                    ThenIncludes = { 
                        e => (e as Employee).EmployeeExtension
                    } 
                }, new IncludeSpecificationBase<User>() { 
                    Include = p => p.Employee, 
                    ThenIncludes = { 
                        e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile
                    } 
                }
            );
            if (loggedUser == null)
                throw new GeneralException("El usuario autenticado no es válido");

            // Roles combine the primary profile's short name with the short names of all extra
            // profiles, so a role granted as an extra profile counts for the SubDirector, PMLeader
            // and Operational_Admin checks.
            var roles = new List<string>() { loggedUser.Employee.Profile.ShortName };
            roles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            // Despite its name, isFromWrongBusinessGroup being true means access is granted. A
            // primary Admin profile grants it outright; an Admin extra profile does not, because
            // this reads Profile only.
            bool isFromWrongBusinessGroup = (loggedUser.Employee.Profile.ShortName == "Admin");

            // SubDirector or PMLeader passes if they are a member of the project or if the
            // project's business unit matches their extension's business unit; a missing extension
            // makes the second test compare against null and fail.
            if (roles.Any(r => r == "SubDirector" || r == "PMLeader") && supplierLegalDocument.ProjectSupplier.Project.IsMember(loggedUser.EmployeeId))
            {
                isFromWrongBusinessGroup = true;
            }

            if (roles.Any(r => r == "SubDirector" || r == "PMLeader") && supplierLegalDocument.ProjectSupplier.Project.TelnelorBusinessUnitId == loggedUser.Employee.EmployeeExtension?.BusinessUnitId)
            {
                isFromWrongBusinessGroup = true;
            }            

            // Operational_Admin passes only as the designated admin employee of the project's
            // business unit.
            if (roles.Any(r => r == "Operational_Admin") && supplierLegalDocument.ProjectSupplier.Project.TelnelorBusinessUnit.EmployeeAdminId == loggedUser.EmployeeId)
            {
                isFromWrongBusinessGroup = true;
            }

            if (!isFromWrongBusinessGroup)
            {
                throw new GeneralException("El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");
            }
                
            if (supplierLegalDocument.LegalDocumentStatusId != request.SupplierLegalDocument.LegalDocumentStatusId)
            {
                // Catalog values are accepted only if they exist and are not Deleted, and each is
                // looked up only when it differs from the stored one.
                var newLegalDocumentStatus = await _repository.SingleOrDefault<LegalDocumentStatus>(t => t.Id == request.SupplierLegalDocument.LegalDocumentStatusId && t.Status != GeneralStatusEnum.Deleted);
                if (newLegalDocumentStatus == null)
                    throw new GeneralException("El status del documento legal es inválido");

                isUpdated = true;
                supplierLegalDocument.LegalDocumentStatusId = newLegalDocumentStatus.Id;
            }

            // The status and delivery type are checked before the edit gate below, so changing
            // either one also marks the document as updated and opens the full edit.
            if (supplierLegalDocument.DeliveryTypeId != request.SupplierLegalDocument.DeliveryTypeId)
            {
                var newSupplierDeliveryType = await _repository.SingleOrDefault<SupplierDeliveryType>(x => x.Id == request.SupplierLegalDocument.DeliveryTypeId
                    && x.Status != GeneralStatusEnum.Deleted);
                if (newSupplierDeliveryType == null)
                    throw new GeneralException("El tipo de entrega del documento legal no es válido.");

                isUpdated = true;
                supplierLegalDocument.DeliveryTypeId = newSupplierDeliveryType.Id;
            }

            // Any legal document status id other than 6, whether stored or just set, sets the
            // flag. That lets the full edit block run even for an Approved document.
            if (supplierLegalDocument.LegalDocumentStatusId != 6)
                isUpdated = true;

            // The full edit runs when the document is not Approved, when the primary profile is
            // Admin, or when the flag is already set; otherwise only the else branch runs.
            if (supplierLegalDocument.Status != GenericFlowStatusEnum.Approved || loggedUser.Employee.Profile.ShortName == "Admin" || isUpdated)
            {
                if (supplierLegalDocument.LegalDocumentTypeId != request.SupplierLegalDocument.LegalDocumentTypeId)
                {
                    var newLegalDocementType = await _repository.SingleOrDefault<LegalDocumentType>(t => t.Id == request.SupplierLegalDocument.LegalDocumentTypeId 
                        && t.Status != GeneralStatusEnum.Deleted);
                    if (newLegalDocementType == null)
                        throw new GeneralException("El tipo de documento es inválido");

                    supplierLegalDocument.LegalDocumentTypeId = newLegalDocementType.Id;
                }
                
                // Payment subtotals are rescaled only when both currency and amount change. For
                // example, an amount going from 1000 to 1200 gives factor 1.2, so a 500 subtotal
                // becomes 600. The new amount itself is written further down.
                if (supplierLegalDocument.CurrencyTypeId != request.SupplierLegalDocument.CurrencyTypeId && supplierLegalDocument.DocumentAmount != request.SupplierLegalDocument.DocumentAmount)
                {
                    decimal factor = request.SupplierLegalDocument.DocumentAmount / supplierLegalDocument.DocumentAmount;
                    foreach (var paymente in supplierLegalDocument.SupplierPayments)
                    {
                        paymente.SubTotal = paymente.SubTotal * factor;
                    }                    
                }

                if (supplierLegalDocument.CurrencyTypeId != request.SupplierLegalDocument.CurrencyTypeId)
                {
                    // Currency requires Active status, which is stricter than the not-Deleted rule
                    // used for the other catalogs.
                    var newCurrencyType = await _repository.FirstOrDefault<CurrencyType>(c => c.Status == GeneralStatusEnum.Active && c.Id == request.SupplierLegalDocument.CurrencyTypeId);
                    if (newCurrencyType == null)
                        throw new GeneralException("El tipo de moneda no es válido");

                    supplierLegalDocument.CurrencyTypeId = newCurrencyType.Id;
                }
                
                // The IVA rate is valid if any catalog row has that RateValue; the number from the
                // request is stored as is, not the row's id.
                if (supplierLegalDocument.IVARate != request.SupplierLegalDocument.IVARate)
                {
                    var nuevoIVARate = await _repository.Search<IVARate>(p => p.RateValue == request.SupplierLegalDocument.IVARate);
                    if (!nuevoIVARate.Any())
                        throw new GeneralException("La taza de IVA no es válida.");

                    supplierLegalDocument.IVARate = request.SupplierLegalDocument.IVARate;
                }

                // Dates are compared without the time part, and the bounds are inclusive. With a
                // project running from 1 Mar to 31 Dec, a start of 1 Mar passes and 28 Feb throws.
                if (request.SupplierLegalDocument.EstimatedStartDate.HasValue)
                {
                    DateTime? forEstimatedStartDate = request.SupplierLegalDocument.EstimatedStartDate?.Date;
                    DateTime forProjectStartDate = supplierLegalDocument.ProjectSupplier.Project.StartDate.Date;
                    if (forEstimatedStartDate < forProjectStartDate || forEstimatedStartDate > supplierLegalDocument.ProjectSupplier.Project.EstimatedEndDate.Date)
                        throw new GeneralException("La fecha estimada de inicio del contrato no es válida. Debe estar dentro del periodo del proyecto");
                }

                if (request.SupplierLegalDocument.EstimatedEndDate.HasValue)
                {
                    DateTime? forEndDate = request.SupplierLegalDocument.EstimatedEndDate?.Date;
                    DateTime forStartDate = supplierLegalDocument.ProjectSupplier.Project.StartDate.Date;
                    if (forEndDate < forStartDate || forEndDate > supplierLegalDocument.ProjectSupplier.Project.EstimatedEndDate.Date)
                        throw new GeneralException("La fecha estimada de fin del contrato no es válida. Debe estar dentro del periodo del proyecto");
                }

                // Each date has already passed the project-range check; this check adds that start
                // may equal end but not follow it.
                if (request.SupplierLegalDocument.EstimatedStartDate.HasValue && request.SupplierLegalDocument.EstimatedEndDate.HasValue)
                {
                    DateTime? forStartDate = request.SupplierLegalDocument.EstimatedStartDate?.Date;
                    DateTime? forEndDate = request.SupplierLegalDocument.EstimatedEndDate?.Date;
                    if (forStartDate > forEndDate)
                        throw new GeneralException("La fecha fin del contrato debe ser mayor a la de inicio del contrato");
                }

                supplierLegalDocument.Folio = request.SupplierLegalDocument.Folio;
                supplierLegalDocument.OtherTaxesRate = request.SupplierLegalDocument.OtherTaxesRate;
                supplierLegalDocument.Notes = request.SupplierLegalDocument.Notes;
                supplierLegalDocument.DocumentAmount = request.SupplierLegalDocument.DocumentAmount;
                supplierLegalDocument.IsRefundable = request.SupplierLegalDocument.IsRefundable;
                // A missing date in the request clears the stored date, because these lines assign
                // null rather than skipping.
                supplierLegalDocument.EstimatedStartDate = request.SupplierLegalDocument.EstimatedStartDate?.Date;
                supplierLegalDocument.EstimatedEndDate = request.SupplierLegalDocument.EstimatedEndDate?.Date;

                // DateTime.MinValue, the default of a non-nullable DateTime, is treated as not
                // supplied and leaves the stored register date unchanged.
                if (request.SupplierLegalDocument.RegisterDate != DateTime.MinValue)
                    supplierLegalDocument.RegisterDate = request.SupplierLegalDocument.RegisterDate.Date;

                // Inside this branch the document always counts as updated, even if every value
                // matched what was stored.
                isUpdated = true;
            } 
            else
            {
                // For an Approved document that the rules above lock, only a blank folio may be
                // filled in. An existing folio is never overwritten here.
                if (string.IsNullOrWhiteSpace(supplierLegalDocument.Folio) && !string.IsNullOrWhiteSpace(request.SupplierLegalDocument.Folio))
                {
                    supplierLegalDocument.Folio = request.SupplierLegalDocument.Folio;
                    isUpdated = true;
                }
            }

            // Notes were assigned untrimmed in the edit block, so this step normalizes them. For
            // example, " abc " is first stored as is, then differs from "abc", gets trimmed and
            // sets the flag. For a locked document it is the only other field that can change.
            if (supplierLegalDocument.Notes != request.SupplierLegalDocument.Notes?.Trim())
            {
                supplierLegalDocument.Notes = request.SupplierLegalDocument.Notes?.Trim();
                isUpdated = true;
            }

            // Nothing is saved or published when no change was flagged. The event carries the
            // document and the editor's full name and is sent after the save completes.
            if (isUpdated)
            {
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new ProjectSupplierLegalDocumentUpdatedEvent(supplierLegalDocument, loggedUser.Employee.FullName), cancellationToken);
            }
        }
        catch (Exception e)
        {
            // Every exception is caught, including the GeneralExceptions thrown above, and
            // rethrown as a generic update error whose second argument carries the inner message.
            throw new GeneralException("Error al actualizar el documento legal del proveedor", e.Message);
        }
    }
}
