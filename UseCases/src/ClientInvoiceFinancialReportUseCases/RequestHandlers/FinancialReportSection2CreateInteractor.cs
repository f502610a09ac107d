/*
 * Adds one line to section 2 of a client invoice request's financial report, which links a
 * supplier invoice to a project's scheduled client payment. The handler first loads the logged
 * user with their profiles and business unit. It then checks that the invoice request, supplier,
 * project and client payment exist and are in allowed states. It checks that the user may edit the
 * request and frees the payment from earlier lines not under approval. Finally it creates the
 * line, saves through the unit of work, publishes a creation event and hands the new entity to the
 * request's output port.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceFinancialReportUseCases.Notifications;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section2;

namespace UseCases.ClientInvoiceFinancialReportUseCases.RequestHandlers
{
    /// <summary>
    /// Handles the create request with no return value; the result reaches the caller only through
    /// request.OutputPort.
    /// </summary>
    public class FinancialReportSection2CreateInteractor
            : AsyncRequestHandler<FinancialReportSection2CreateInputPort>
    {
        private readonly ITelnelorRepository _repository;

        private readonly IUnitOfWork _unitOfWork;

        private readonly IMediator _mediator;

        /// <summary>
        /// The repository, the unit of work and the mediator are all injected; the handler does not
        /// create them itself.
        /// </summary>
        public FinancialReportSection2CreateInteractor(
            ITelnelorRepository repository,
            IUnitOfWork unitOfWork,
            IMediator mediator
        )
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(
            FinancialReportSection2CreateInputPort request,
            CancellationToken cancellationToken
        )
        {
            // Every exception raised inside this block, including the GeneralExceptions with
            // specific messages, is caught at the bottom and rewrapped.
            try
            {
                // find loggedUser
                var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(
                    specification: p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    includes: new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>[]
                    {
                        new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
                        {
                            // Each include starts again from Employee so that Profile,
                            // EmployeeExtension and ExtraProfiles→Profile are each loaded; later
                            // checks read all three.
                            Include = p => p.Employee,
                            ThenIncludes = { e => (e as Employee).Profile }
                        },
                        new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
                        {
                            Include = p => p.Employee,
                            ThenIncludes = { e => (e as Employee).EmployeeExtension }
                        },
                        new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
                        {
                            Include = p => p.Employee,
                            ThenIncludes =
                            {
                                e => (e as Employee).ExtraProfiles,
                                p => (p as EmployeeExtraProfile).Profile,
                            }
                        }
                    }
                );

                if (loggedUser is null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // get all logged user profiles
                var loggedUserProfiles = new List<string>();
                // The primary profile comes first, then one entry per extra profile, so a user
                // with primary "Admin" and extra "PMLeader" yields ["Admin", "PMLeader"];
                // duplicates are kept.
                loggedUserProfiles.Add(loggedUser.Employee.Profile.ShortName);
                loggedUserProfiles.AddRange(
                    loggedUser.Employee.ExtraProfiles.Select(
                        e => e.Profile.ShortName
                    )
                );

                // find client invoice request master
                var clientInvoiceMaster = await _repository
                    .SingleOrDefault<ClientInvoiceMaster>(
                        specification: p => p.Id == request.Section2.InvoiceMasterId,
                        new IncludeSpecificationBase<ClientInvoiceMaster>
                        {
                            Include = p => p.Section1,
                            ThenIncludes =
                            {
                                d => (d as FinancialReportSection1).Project,
                                d => (d as BELROREN.Domain.POCOEntities.Project.Project).StaffList
                            }
                        },
                        new IncludeSpecificationBase<ClientInvoiceMaster>
                        {
                            Include = p => p.Section2,
                            ThenIncludes =
                            {
                                d => (d as FinancialReportSection2).Project,
                                d => (d as BELROREN.Domain.POCOEntities.Project.Project).StaffList
                            }
                        },
                        new IncludeSpecificationBase<ClientInvoiceMaster>
                        {
                            Include = x => x.RequestedByEmployee,
                            ThenIncludes = { x => (x as Employee).EmployeeExtension }
                        }
                    );

                // The Section1 and Section2 includes are loaded with project staff, but only
                // Status, RequestedByEmployee, RequestedByEmployeeId and CurrencyTypeId are read
                // below.
                if (clientInvoiceMaster is null)
                    throw new GeneralException("La solicitud de factura no es válida");

                // Lines can be added only while the invoice request is Draft, Pending or
                // RequestRejected. Any other status rejects the action.
                if (clientInvoiceMaster.Status
                    is not (InvoiceStatusEnum.Draft or InvoiceStatusEnum.Pending or InvoiceStatusEnum.RequestRejected))
                    throw new GeneralException(
                        "La solicitud de la factura tiene un status que no permite la acción"
                    );

                // add records permission
                var addRecordsPermission =
                    clientInvoiceMaster.RequestedByEmployeeId == loggedUser.EmployeeId
                    || loggedUser.Employee.Profile.ShortName == "Admin";

                // validate loggedUser profile
                if (
                    loggedUserProfiles.Any(x => x is "SubDirector" or "PMLeader")
                    && clientInvoiceMaster.RequestedByEmployee.EmployeeExtension.BusinessUnitId ==
                    loggedUser.Employee.EmployeeExtension.BusinessUnitId
                )
                {
                    // The requester and a user whose primary profile is Admin already pass. A
                    // SubDirector or PMLeader, held as primary or extra profile, passes only when
                    // their business unit equals the requester's. An Admin held only as an extra
                    // profile gets no permission from that profile.
                    addRecordsPermission = true;
                }

                // Permission is checked before the supplier, project and payment lookups, so an
                // unauthorized user never reaches them.
                if (!addRecordsPermission)
                    throw new GeneralException(
                        "No tiene permiso para agregar el registro"
                    );

                // find provider
                var supplier = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Supplier.Supplier>(
                    specification: t => t.Id == request.Section2.SupplierId
                        && t.Status != GeneralStatusEnum.Deleted
                );

                // Suppliers with Deleted status are treated as not found.
                if (supplier is null)
                    throw new GeneralException("El proveedor no es válido");

                // find project
                var project = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Project.Project>(
                    specification: p => p.Id == request.Section2.ProjectId
                );

                // The project lookup does not filter on a deleted status; only the EntityStatus
                // check below restricts it.
                if (project is null)
                    throw new GeneralException("El proyecto no es válido");

                // validate project status
                if (
                    project.EntityStatus is not (ProjectStatusEnum.Approved
                        or ProjectStatusEnum.PendingForClose or ProjectStatusEnum.Closed)
                )
                    throw new GeneralException(
                        "El proyecto tiene un status que no permite la acción"
                    );

                // find project client payment
                var projectClientPayment = await _repository
                    .SingleOrDefault<ProjectClientPayment>(
                        specification: p => p.Id == request.Section2.ClientPaymentId,
                        new IncludeSpecificationBase<ProjectClientPayment>(p => p.LegalDocument)
                    );

                // LegalDocument is included because the refundable flag and the currency both come
                // from the payment's contract.
                if (projectClientPayment is null)
                    throw new GeneralException(
                        "El pago programado del cliente no es válido"
                    );

                if (projectClientPayment.LegalDocument.IsRefundable is false)
                    throw new GeneralException(
                        "El contrato no es reembolsable"
                    );

                // Finds every existing section-2 line tied to the same client payment, whatever
                // invoice request it belongs to, including this one.
                var usedClientPayments = await _repository
                    .Search<FinancialReportSection2>(
                        specification: x => x.ClientPaymentId == request.Section2.ClientPaymentId,
                        new IncludeSpecificationBase<FinancialReportSection2>(x => x.InvoiceMaster),
                        new IncludeSpecificationBase<FinancialReportSection2>(x => x.ClientPayment)
                    );

                foreach (var item in usedClientPayments)
                {
                    // A payment already used by a line whose invoice request is under approval
                    // cannot be reused, and the whole creation fails.
                    if (item.InvoiceMaster.IsApprovalStatus)
                        throw new GeneralException(
                            "El pago programado del cliente está vinculado a otra factura"
                        );

                    // For other earlier lines the payment navigation is cleared and the line is
                    // queued for update, so the new line takes the payment over.
                    item.ClientPayment = null;

                    if (item.InvoiceMaster.IsApprovalStatus)
                        item.Amount = 0;

                    _repository.Update(item);
                }

                // The currency comparison runs after the earlier lines were queued for update, but
                // nothing is saved until SaveChangesAsync. A mismatch therefore throws before this
                // handler commits anything.
                if (projectClientPayment.LegalDocument.CurrencyTypeId != clientInvoiceMaster.CurrencyTypeId)
                    throw new GeneralException(
                        "El tipo de moneda de la factura y el pago no coinciden"
                    );

                // Description and Invoice are trimmed and InvoiceDate keeps only its date part; a
                // null in any of them stays null through the ?. operators.
                var created = new FinancialReportSection2
                {
                    Description = request.Section2.Description?.Trim(),
                    Supplier = supplier,
                    InvoiceMaster = clientInvoiceMaster,
                    Invoice = request.Section2.Invoice?.Trim(),
                    InvoiceDate = request.Section2.InvoiceDate?.Date,
                    Project = project,
                    ClientPayment = projectClientPayment,
                    Amount = projectClientPayment.SubTotal
                };

                // Amount is taken from the payment's SubTotal, not from the request, so a payment
                // with SubTotal 1500 yields a line of 1500.
                await _repository.Create(created);

                // One save commits the new line together with the updates queued in the loop.
                await _unitOfWork.SaveChangesAsync();

                // The event is published only after the save, so handlers receive the stored
                // entity together with the creator's full name.
                await _mediator.Publish(
                    new FinancialReportSection2CreateEvent(created, loggedUser.Employee.FullName),
                    cancellationToken
                );

                request.OutputPort.Handle(created);
            }
            catch (Exception e)
            {
                // The generic message becomes the outer text and the original message, such as "El
                // proveedor no es válido", is passed as the second argument.
                throw new GeneralException(
                    "Error al crear el registro en la sección 2 del RF de la solicitud de factura",
                    e.Message
                );
            }
        }
    }
}
