/*
 * Updates one client legal document of a project from an update request, wrapping every failure in
 * a GeneralException. Control runs straight down: load the document with its project and payments,
 * check the project status, load the calling user, authorize them by profile, then apply each
 * changed field after validating its catalog value. A single hasChanges flag, set by many steps,
 * decides at the end whether the document is saved and the update event is published. Approved
 * documents are locked unless a later rule reopens them; a locked document only accepts a first
 * folio and note changes.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using System.Linq.Expressions;
using MediatR;
using UseCases.ProjectClientLegalDocumentUseCases.Notifications;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;

namespace UseCases.ProjectClientLegalDocumentUseCases.RequestHandlers;

/// <summary>
/// MediatR request handler for ProjectClientLegalDocumentUpdateInputPort. The repository does the
/// reads and marks the entity updated, the unit of work commits, and the mediator publishes the
/// updated event.
/// </summary>
public class ProjectClientLegalDocumentUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) : AsyncRequestHandler<ProjectClientLegalDocumentUpdateInputPort>
{
    private readonly ITelnelorRepository _repository = repository;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    private readonly IMediator _mediator = mediator;


    /// <summary>
    /// Gives back no value: the result is the saved entity and the published event, or an
    /// exception. The order matters, because every check must pass before any field of the tracked
    /// document is changed.
    /// </summary>
    protected override async Task Handle(ProjectClientLegalDocumentUpdateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Once true, this flag makes the method persist and publish; if it stays false, the
            // request changes nothing.
            var hasChanges = false;

            // Project comes with its StaffList and business unit for the access checks below.
            // Payments come with both financial report sections and their InvoiceMaster, because
            // the refundability switch reads InvoiceMaster.IsApprovalStatus and clears those
            // sections.
            var projectClientLegalDocument = await _repository.SingleOrDefault<ProjectClientLegalDocument>(
                p => p.Id == request.ClientLegalDocument.Id,
                new IncludeSpecificationBase<ProjectClientLegalDocument>[] {
                    new() { Include = p => p.Project, ThenIncludes = { p => (p as Project).StaffList } },
                    new() { Include = p => p.Project, ThenIncludes = { p => (p as Project).TelnelorBusinessUnit } },
                    new() { Include = p => p.ClientPayments, ThenIncludes = { p => (p as ProjectClientPayment).FinancialReportSection1, p => (p as FinancialReportSection1).InvoiceMaster } },
                    new() { Include = p => p.ClientPayments, ThenIncludes = { p => (p as ProjectClientPayment).FinancialReportSection2, p => (p as FinancialReportSection2).InvoiceMaster } },
                });

            if (projectClientLegalDocument == null)
            {
                throw new GeneralException("El registro no existe");
            }

            // Any project status not in this list rejects the update, and the message uses the
            // status description.
            var validStatusList = new int[] { (int)ProjectStatusEnum.Approved, (int)ProjectStatusEnum.Draft, (int)ProjectStatusEnum.ApprovedWithException, (int)ProjectStatusEnum.Hold, (int)ProjectStatusEnum.Rejected, (int)ProjectStatusEnum.Canceled };
            if (!validStatusList.Contains((int)projectClientLegalDocument.Project.EntityStatus))
            {
                throw new GeneralException($"El proyecto se encuentra en status {projectClientLegalDocument.Project.EntityStatus.GetDescription()} y no se le puede actualizar información del cliente");
            }

            // Deleted users do not match. The profile, extra profiles and extension are loaded for
            // the role and business-unit checks.
            var loggedUser = await _repository.SingleOrDefault<User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>[] {
                    new() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } },
                    new() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).EmployeeExtension } },
                    new() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile } },
                });

            if (loggedUser == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // Primary and extra profile short names are merged, but the Admin test reads only the
            // primary profile, so an extra Admin profile grants nothing by itself.
            var profileList = new List<string> { loggedUser.Employee.Profile.ShortName };
            profileList.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            var isValidUser = loggedUser.Employee.Profile.ShortName == "Admin";
            // The grants are OR-ed, so any one of them is enough. SubDirector or PMLeader need
            // project membership or the project's business unit; Operational_Admin must be that
            // unit's admin employee.
            if (profileList.Any(r => r == "SubDirector" || r == "PMLeader") && projectClientLegalDocument.Project.IsMember(loggedUser.EmployeeId))
            {
                isValidUser = true;
            }

            if (profileList.Any(r => r == "SubDirector" || r == "PMLeader") && projectClientLegalDocument.Project.TelnelorBusinessUnitId == loggedUser.Employee.EmployeeExtension.BusinessUnitId)
            {
                isValidUser = true;
            }

            if (profileList.Any(r => r == "Operational_Admin") && projectClientLegalDocument.Project.TelnelorBusinessUnit.EmployeeAdminId == loggedUser.EmployeeId)
            {
                isValidUser = true;
            }

            if (isValidUser == false)
            {
                throw new GeneralException("El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");
            }

            // Actualiza status legal
            if (projectClientLegalDocument.DocumentLegalStatusId != request.ClientLegalDocument.LegalDocumentStatusId)
            {
                // Only a non-deleted status is accepted; an unknown id throws and aborts the whole
                // update.
                var legalDocumentStatus = await _repository.SingleOrDefault<LegalDocumentStatus>(t => t.Id == request.ClientLegalDocument.LegalDocumentStatusId && t.Status != GeneralStatusEnum.Deleted);
                hasChanges = true;
                projectClientLegalDocument.DocumentLegalStatusId = legalDocumentStatus?.Id ?? throw new GeneralException("El status del documento legal es inválido");
            }

            // Edita solo si es un borrador o si el usuario está acreditado para modificar un documento ya firmado
            if (projectClientLegalDocument.DocumentLegalStatusId != 6 /* Completo / Firmado por ambas partes */)
            {
                hasChanges = true;
            }

            // The full edit runs when the document is not approved, when the primary profile is
            // Admin, or when hasChanges is already true from the legal status steps. Otherwise
            // only the folio branch below can apply.
            if ((projectClientLegalDocument.Status != GenericFlowStatusEnum.Approved || loggedUser.Employee.Profile.ShortName == "Admin") || hasChanges)
            {
                if (projectClientLegalDocument.LegalDocumentTypeId != request.ClientLegalDocument.LegalDocumentTypeId)
                {
                    var legalDocumentType = await _repository.SingleOrDefault<LegalDocumentType>(t => t.Id == request.ClientLegalDocument.LegalDocumentTypeId && t.Status != GeneralStatusEnum.Deleted);
                    projectClientLegalDocument.LegalDocumentTypeId = legalDocumentType?.Id ?? throw new GeneralException("El tipo de documento es inválido");
                }

                if (projectClientLegalDocument.ClientBusinessId != request.ClientLegalDocument.ClientBusinessId)
                {
                    var clientBusiness = await _repository.SingleOrDefault<ClientBusiness>(cb => cb.Id == request.ClientLegalDocument.ClientBusinessId);
                    projectClientLegalDocument.ClientBusinessId = clientBusiness?.Id ?? throw new GeneralException("La razón social del cliente es inválida");
                }

                // Si el tipo de cambio de moneda es diferente, realiza recálculo de subtotal de contabilidad
                if (projectClientLegalDocument.CurrencyTypeId != request.ClientLegalDocument.CurrencyTypeId
                    && projectClientLegalDocument.DocumentAmount != request.ClientLegalDocument.DocumentAmount)
                {
                    var formula = request.ClientLegalDocument.DocumentAmount / projectClientLegalDocument.DocumentAmount;

                    foreach(var payment in projectClientLegalDocument.ClientPayments)
                    {
                        payment.SubTotal *= formula;
                    }
                }

                if (projectClientLegalDocument.CurrencyTypeId != request.ClientLegalDocument.CurrencyTypeId)
                {
                    // Unlike the other lookups, the currency must be Active, not merely not
                    // deleted.
                    var currencyType = await _repository.FirstOrDefault<CurrencyType>(c => c.Status == GeneralStatusEnum.Active && c.Id == request.ClientLegalDocument.CurrencyTypeId);
                    projectClientLegalDocument.CurrencyTypeId = currencyType?.Id ?? throw new GeneralException("El tipo de moneda no es válido");
                }

                if (projectClientLegalDocument.IVARate != request.ClientLegalDocument.IVARate)
                {
                    // The rate is valid if any IVARate row has that exact RateValue; the value
                    // from the request is the one stored.
                    var iVARate = await _repository.Search<IVARate>(p => p.RateValue == request.ClientLegalDocument.IVARate);

                    if (!iVARate.Any())
                    {
                        throw new GeneralException("La taza de IVA no es válida.");
                    }

                    projectClientLegalDocument.IVARate = request.ClientLegalDocument.IVARate;
                }

                if (projectClientLegalDocument.IsRefundable != request.ClientLegalDocument.IsRefundable)
                {
                    // Going from non-refundable to refundable: if any payment's
                    // FinancialReportSection1 invoice is in approval status, the switch is
                    // refused; payments with no section count as unlinked. Otherwise every payment
                    // loses its Section1 link.
                    if (projectClientLegalDocument.IsRefundable == false)
                    {
                        if (projectClientLegalDocument.ClientPayments.Any(p => p.FinancialReportSection1?.InvoiceMaster.IsApprovalStatus ?? false))
                        {
                            throw new GeneralException("No se puede actualizar el contrato como NO REEMBOLSABLE. Existe al menos un pago vinculado a factura");
                        }

                        // Actualiza los pagos para establecer el financialReportSection1 como null (Reembolsable)
                        foreach (var payment in projectClientLegalDocument.ClientPayments)
                        {
                            payment.FinancialReportSection1 = null;
                        }
                    }
                    else
                    {
                        // The reverse switch works the same way, checking and clearing
                        // FinancialReportSection2.
                        if (projectClientLegalDocument.ClientPayments.Any(p => p.FinancialReportSection2?.InvoiceMaster.IsApprovalStatus ?? false))
                        {
                            throw new GeneralException("No se puede actualizar el contrato como REEMBOLSABLE. Existe al menos un pago vinculado a factura");
                        }

                        // S actualizan los pagos para establecer el FinancialReportSection2 como null (No reembolsable)
                        foreach (var payment in projectClientLegalDocument.ClientPayments)
                        {
                            payment.FinancialReportSection2 = null;
                        }
                    }

                    projectClientLegalDocument.IsRefundable = request.ClientLegalDocument.IsRefundable;
                }

                // These fields are copied even when they are equal. A null Folio stays null;
                // otherwise it is trimmed.
                projectClientLegalDocument.Folio = request.ClientLegalDocument.Folio?.Trim();
                projectClientLegalDocument.ScopeStartDate = request.ClientLegalDocument.ScopeStartDate;
                projectClientLegalDocument.ScopeEndDate = request.ClientLegalDocument.ScopeEndDate;
                projectClientLegalDocument.QPersons = request.ClientLegalDocument.QPersons;
                projectClientLegalDocument.OtherTaxesRate = request.ClientLegalDocument.OtherTaxesRate;
                projectClientLegalDocument.DocumentAmount = request.ClientLegalDocument.DocumentAmount; // Monto de contrato

                // DateTime.MinValue means no date was sent, which keeps the stored date; only the
                // date part is kept, never the time of day.
                if (request.ClientLegalDocument.RegisterDate != DateTime.MinValue)
                {
                    projectClientLegalDocument.RegisterDate = request.ClientLegalDocument.RegisterDate.Date;
                }

                hasChanges = true;
            }
            else if (string.IsNullOrWhiteSpace(projectClientLegalDocument.Folio) && !string.IsNullOrWhiteSpace(request.ClientLegalDocument.Folio))
            {
                projectClientLegalDocument.Folio = request.ClientLegalDocument.Folio?.Trim();
                hasChanges = true;
            }

            // Notes can be edited even on a locked document. The stored value is compared with the
            // trimmed request value, so trailing spaces alone in the stored notes count as a
            // change.
            if (projectClientLegalDocument.Notes != request.ClientLegalDocument.Notes?.Trim())
            {
                projectClientLegalDocument.Notes = request.ClientLegalDocument.Notes?.Trim();
                hasChanges = true;
            }

            // The event is published only after SaveChangesAsync, so it always describes committed
            // data. It carries the document and the editor's full name.
            if (hasChanges)
            {
                _repository.Update(projectClientLegalDocument);

                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new ProjectClientLegalDocumentUpdatedEvent(projectClientLegalDocument, loggedUser.Employee.FullName), cancellationToken);
            }
        }
        catch (Exception ex)
        {
            // Every exception is rewrapped, including the validation ones above, so callers get
            // the generic message. Only the inner message is passed on, not the original exception
            // object.
            throw new GeneralException("Error al actualizar el documento legal del cliente", ex.Message);
        }
    }
}
