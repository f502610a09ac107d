/*
 * Updates one existing section-2 line of a client invoice's financial report from a request, then
 * saves it and announces the change. The handler loads the line with its invoice, checks that the
 * invoice is still editable, and then loads the logged user and the invoice's section-1 and
 * section-2 projects with their staff to decide whether the user may edit it. It then validates
 * and applies any change of supplier, project or client payment, trims the text fields, saves
 * through the unit of work and publishes an update event. Every failure leaves the handler as a
 * GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceFinancialReportUseCases.Notifications;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;
using BELROREN.Domain.Enums;

namespace UseCases.ClientInvoiceFinancialReportUseCases.RequestHandlers;

public class FinancialReportSection2UpdateInteractor : AsyncRequestHandler<FinancialReportSection2UpdateInputPort>
{
    /// <summary>
    /// Reads and staged updates go through the repository; nothing is persisted until the unit of
    /// work saves near the end of Handle.
    /// </summary>
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public FinancialReportSection2UpdateInteractor(
        ITelnelorRepository repository,
        IUnitOfWork unitOfWork,
        IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(
        FinancialReportSection2UpdateInputPort request,
        CancellationToken cancellationToken)
    {
        try
        {
            // InvoiceMaster is included because the status check below reads it and the currency
            // check near the end reads its CurrencyTypeId.
            FinancialReportSection2? section2 = await _repository.SingleOrDefault<FinancialReportSection2>(
                p => p.Id == request.Section2.Id,
                new IncludeSpecificationBase<FinancialReportSection2>(x => x.InvoiceMaster));
            if (section2 == null)
                throw new GeneralException("El registro no existe");
            // Only invoices in Requested, RequestRejected or Draft may be edited; any other status
            // stops the update before the user is even loaded.
            if (section2.InvoiceMaster.Status is not InvoiceStatusEnum.Requested
                and not InvoiceStatusEnum.RequestRejected
                and not InvoiceStatusEnum.Draft)
                throw new GeneralException("La solicitud de la factura tiene un status que no permite la acción");
            // Users with status Deleted are treated as not found. Profile and EmployeeExtension are
            // loaded because the permission check reads both.
            User? loggedUser = await _repository.SingleOrDefault<User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>
                {
                    Include = x => x.Employee!,
                    ThenIncludes = { e => (e as Employee)!.Profile }
                },
                new IncludeSpecificationBase<User>
                {
                    Include = x => x.Employee!,
                    ThenIncludes = { e => (e as Employee)!.EmployeeExtension }
                });
            if (loggedUser == null)
                throw new GeneralException("El usuario autenticado no es válido");
            // The invoice is loaded again with the projects and staff lists of both sections
            // because the permission check walks every line of each section.
            ClientInvoiceMaster? invoiceMaster = await _repository.SingleOrDefault<ClientInvoiceMaster>(
                p => p.Id == section2.InvoiceMasterId,
                new IncludeSpecificationBase<ClientInvoiceMaster>
                {
                    Include = x => x.Section1,
                    ThenIncludes =
                    {
                        d => (d as FinancialReportSection1)!.Project,
                        d => (d as Project)!.StaffList
                    }
                },
                new IncludeSpecificationBase<ClientInvoiceMaster>
                {
                    Include = x => x.Section2,
                    ThenIncludes =
                    {
                        d => (d as FinancialReportSection2)!.Project,
                        d => (d as Project)!.StaffList
                    }
                });
            if (invoiceMaster == null)
                throw new GeneralException("La solicitud de factura no es válida");
            // The user is refused only when all four tests fail: they did not request the invoice,
            // their profile is not "Admin", and no line in either section has a project in their
            // business unit or lists them as current staff. Staff counts as current when FromDate
            // is on or before today and either ToDate is today or later or the project's estimated
            // end date has passed. For example, a staff entry with FromDate last month and ToDate
            // last week still grants access if the project's estimated end date was yesterday.
            if (invoiceMaster.RequestedByEmployeeId != loggedUser.EmployeeId
                && loggedUser.Employee!.Profile.ShortName != "Admin"
                && invoiceMaster.Section1.All(d => d.Project.TelnelorBusinessUnitId != loggedUser.Employee!.EmployeeExtension.BusinessUnitId
                     && !d.Project.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId
                                              && x.FromDate.Date <= DateTime.Today
                                              && (x.ToDate.Date >= DateTime.Today
                                              || d.Project.EstimatedEndDate.Date < DateTime.Today)))
                && invoiceMaster.Section2.All(d => d.Project.TelnelorBusinessUnitId != loggedUser.Employee!.EmployeeExtension.BusinessUnitId
                     && !d.Project.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId
                                             && x.FromDate.Date <= DateTime.Today
                                             && (x.ToDate.Date >= DateTime.Today
                                             || d.Project.EstimatedEndDate.Date < DateTime.Today))))
            {
                throw new GeneralException("No tiene permiso para agregar el registro");
            }
            // The supplier is looked up only when it changes, so an unchanged supplier is not
            // revalidated. Suppliers with status Deleted are rejected.
            if (section2.SupplierId != request.Section2.SupplierId)
            {
                Supplier? supplier = await _repository.SingleOrDefault<Supplier>(
                    p => p.Id == request.Section2.SupplierId && p.Status != GeneralStatusEnum.Deleted);
                if (supplier == null)
                    throw new GeneralException("El proveedor no es válido");
                section2.SupplierId = supplier.Id;
            }
            // A new project must exist and be Approved, PendingForClose or Closed; an unchanged
            // project is not checked again.
            if (section2.ProjectId != request.Section2.ProjectId)
            {
                Project? project = await _repository.SingleOrDefault<Project>(p => p.Id == request.Section2.ProjectId);
                if (project == null)
                    throw new GeneralException("El proyecto no es válido");
                if (project.EntityStatus is not (ProjectStatusEnum.Approved)
                            and not (ProjectStatusEnum.PendingForClose)
                            and not (ProjectStatusEnum.Closed))
                    throw new GeneralException("El proyecto tiene un status que no permite la acción");
                section2.ProjectId = project.Id;
            }
            // The client payment is loaded and checked on every update, even when it is unchanged.
            // Its LegalDocument is included because both the refundable check and the currency
            // check read it.
            ProjectClientPayment? preClientPayment = await _repository.SingleOrDefault<ProjectClientPayment>(
                p => p.Id == request.Section2.ClientPaymentId,
                new IncludeSpecificationBase<ProjectClientPayment>(x => x.LegalDocument!));
            if (preClientPayment == null)
                throw new GeneralException("El pago programado del cliente no es válido");
            if (!preClientPayment.LegalDocument!.IsRefundable)
                throw new GeneralException("El contrato no es reembolsable");
            // Changing the payment resets the line's Amount to that payment's SubTotal, so any
            // amount entered earlier is replaced.
            if (section2.ClientPaymentId != request.Section2.ClientPaymentId)
            {
                section2.ClientPayment = preClientPayment;
                section2.Amount = preClientPayment.SubTotal;
                // This search reads other lines already stored with the new payment, together with
                // their invoices and payments, so that the payment can be moved to this line.
                IList<FinancialReportSection2> section2FinancialReportList = await _repository.Search<FinancialReportSection2>(
                    p => p.ClientPaymentId == request.Section2.ClientPaymentId,
                    new IncludeSpecificationBase<FinancialReportSection2>(x => x.InvoiceMaster),
                    new IncludeSpecificationBase<FinancialReportSection2>(x => x.ClientPayment!));
                foreach (FinancialReportSection2 section2financialReport in section2FinancialReportList)
                {
                    // If any of those lines belongs to an invoice whose IsApprovalStatus is true,
                    // the whole update fails. Otherwise that line loses its payment link and is
                    // staged for update.
                    if (section2financialReport.InvoiceMaster.IsApprovalStatus)
                        throw new GeneralException("El pago programado del cliente está vinculado a otra factura");
                    section2financialReport.ClientPayment = null;
                    if (section2financialReport.InvoiceMaster.IsApprovalStatus)
                        section2financialReport.Amount = 0;
                    _repository.Update(section2financialReport);
                }
            }
            // This check runs after the other lines are staged, but a mismatch throws before the
            // save, so none of those staged changes are written.
            if (preClientPayment.LegalDocument.CurrencyTypeId != section2.InvoiceMaster.CurrencyTypeId)
                throw new GeneralException("El tipo de moneda de la factura y el pago no coinciden");
            // The trimmed text fields keep null as null. The invoice date keeps only its date
            // part, so a value of 14:30 on a given day is stored as midnight of that day.
            section2.Description = request.Section2.Description?.Trim();
            section2.Invoice = request.Section2.Invoice?.Trim();
            section2.InvoiceDate = request.Section2.InvoiceDate?.Date;
            _repository.Update(section2);
            // The event is published only after the save succeeds. It carries the updated line and
            // the editor's full name.
            await _unitOfWork.SaveChangesAsync();
            await _mediator.Publish(new FinancialReportSection2UpdateEvent(section2, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception e)
        {
            // Any exception, including the GeneralExceptions thrown above, is rethrown as a new
            // GeneralException with this generic message and the original message as its second
            // argument.
            throw new GeneralException(
                "Error al actualizar el registro en la sección 2 del RF de la solicitud de factura",
                e.Message);
        }
    }
}
