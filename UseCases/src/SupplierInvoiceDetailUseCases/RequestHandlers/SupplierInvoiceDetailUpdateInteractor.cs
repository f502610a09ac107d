/*
 * Updates one supplier invoice detail line through a MediatR request handler, checking it against
 * its parent invoice, the logged user, the project, the planned supplier payment, the client
 * invoices and the expense type. The detail is loaded with its parent invoice, the invoice
 * currency and its client invoice links, and the checks then run in order. Any failed check
 * throws, so nothing is saved. The work splits on the parent's IsPmSupplier flag: other invoices
 * must point to a planned payment whose amount is spread over client invoices, while PM invoices
 * take the requested amount. Changes are committed once, and then an update event is published.
 */
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Enums;
using MediatR;
using System.Linq;
using UseCases.SupplierInvoiceDetailUseCases.Notifications;
using UseCases.SupplierInvoiceDetailUseCases.Requests;

namespace UseCases.SupplierInvoiceDetailUseCases.RequestHandlers;

public class SupplierInvoiceDetailUpdateInteractor : AsyncRequestHandler<SupplierInvoiceDetailUpdateInputPort> {
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public SupplierInvoiceDetailUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) {
        this._repository = repository;
        this._unitOfWork = unitOfWork;
        this._mediator = mediator;
    }

    protected override async Task Handle(SupplierInvoiceDetailUpdateInputPort request, CancellationToken cancellationToken) {
        try {
            // The parent invoice and its CurrencyType are loaded eagerly because later steps read
            // its approval flag, currency id, exchange value and requester. The client invoice
            // links are loaded because the non-PM path replaces that collection.
            SupplierInvoiceDetail? updateData = await this._repository.SingleOrDefault<SupplierInvoiceDetail>(
                p => p.Id == request.UpdateData.Id, 
                new IncludeSpecificationBase<SupplierInvoiceDetail>[]{
                    new IncludeSpecificationBase<SupplierInvoiceDetail>() {
                        Include = x => x.SupplierInvoice,
                        ThenIncludes = { x => ((SupplierInvoice)x).CurrencyType }
                    },
                    new IncludeSpecificationBase<SupplierInvoiceDetail>(x => x.ClientInvoiceList)
                }
            );
            if (updateData == null) {
                throw new GeneralException("No existe el registro");
            } else if (updateData.SupplierInvoice.IsApprovalStatus) {
                throw new GeneralException("La solicitud del pago a proveedor tiene un status que no permite la acción");
            }

            List<CurrencyTypeHistory> exchange = await this._repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);
            // The parent invoice receives every non-deleted currency history row. MxnToUsdExchange
            // is read only in the final amount limit check.
            updateData.SupplierInvoice.SetExchange(exchange);

            User? loggedUser = await this._repository.SingleOrDefault<User>(
                p =>
                    p.Id == request.LoggedUserId &&
                    p.Status != GeneralStatusEnum.Deleted, 
                new IncludeSpecificationBase<User>[]{
                    new IncludeSpecificationBase<User>{
                        Include = p => p.Employee,
                        ThenIncludes = {
                            e => ((Employee)e).Profile
                        }
                    }
                }
            );

            if (loggedUser == null) {
                throw new GeneralException("El usuario autenticado no es válido");
            } else if (updateData.SupplierInvoice.RequestedByEmployeeId != loggedUser.EmployeeId && loggedUser.Employee.Profile.ShortName != "Admin") {
                throw new GeneralException("No tiene permiso para modificar el registro");
            }

            // The project is looked up only when the request changes it. A new project must be
            // UnderConstruction, Hold or Rejected, and any other status is rejected.
            if (updateData.ProjectId != request.UpdateData.ProjectId) {
                Project? project = await this._repository.SingleOrDefault<Project>(p => p.Id == request.UpdateData.ProjectId);
                if (project == null) {
                    throw new GeneralException("El proyecto no es válido");
                } else if(
                    project.EntityStatus != ProjectStatusEnum.UnderConstruction
                    && project.EntityStatus != ProjectStatusEnum.Hold
                    && project.EntityStatus != ProjectStatusEnum.Rejected) {
                    throw new GeneralException("El proyecto tiene un status que no permite la acción");
                }

                updateData.ProjectId = project.Id;
            }

            // Zero is rejected like null, so the Value access further down cannot fail on this
            // path.
            if (!updateData.SupplierInvoice.IsPmSupplier && (request.UpdateData.SupplierPaymentId == null || request.UpdateData.SupplierPaymentId == 0)) {
                throw new GeneralException("Debe especificar el pago planificado");
            }

            if (!updateData.SupplierInvoice.IsPmSupplier && !request.UpdateData.ClientInvoiceList.Any()) {
                throw new GeneralException("Debe especificar la factura de cliente que se usará para el pago de proveedor");
            }

            if (!updateData.SupplierInvoice.IsPmSupplier) {
                ProjectSupplierPayment? supplierPayment = await this._repository.SingleOrDefault<ProjectSupplierPayment>(
                    p => p.Id == request.UpdateData.SupplierPaymentId!.Value,
                    new IncludeSpecificationBase<ProjectSupplierPayment>[]{
                        new IncludeSpecificationBase<ProjectSupplierPayment>{
                            Include = p => p.LegalDocument,
                            ThenIncludes = {
                                d => ((ProjectSupplierLegalDocument)d).ProjectSupplier
                            }
                        }
                    }
                );
                
                if (supplierPayment == null) {
                    throw new GeneralException("El pago planificado del proveedor no es válido");
                }

                // Only a change of planned payment copies the amount and payment days from the
                // payment and its supplier. An unchanged payment keeps the detail's stored Amount,
                // and that stored value is the one matched against the client invoices.
                if (updateData.SupplierPaymentId != supplierPayment.Id) { //Si cambia supplierPayment
                    updateData.SupplierPaymentId = supplierPayment.Id;
                    updateData.Amount = supplierPayment.SubTotal;
                    updateData.PaymentDays = supplierPayment.LegalDocument.ProjectSupplier.PaymentDays;
                    // The query finds other detail lines already linked to the newly chosen
                    // planned payment. Each of them is unlinked and its amount set to zero, so the
                    // payment ends up referenced only by this line. If any of them belongs to an
                    // invoice in approval status, the whole update is aborted.
                    List<SupplierInvoiceDetail> linkedSupplierInvoiceList = await this._repository.Search<SupplierInvoiceDetail>(p => p.SupplierPaymentId == request.UpdateData.SupplierPaymentId!.Value, new IncludeSpecificationBase<SupplierInvoiceDetail>[]{
                        new IncludeSpecificationBase<SupplierInvoiceDetail>(x => x.SupplierInvoice)
                    });
                    foreach(SupplierInvoiceDetail linkedSupplierInvoice in linkedSupplierInvoiceList) {
                        if (linkedSupplierInvoice.SupplierInvoice.IsApprovalStatus) {
                            throw new GeneralException("El pago planificado del proveedor está vinculado a otra pago a proveedor");
                        }
                        linkedSupplierInvoice.SupplierPaymentId = null;
                        linkedSupplierInvoice.Amount = 0;
                    }
                }

                if (supplierPayment.LegalDocument.CurrencyTypeId != updateData.SupplierInvoice.CurrencyTypeId) {
                    throw new GeneralException("El tipo de moneda del pago a proveedor y el del pago planificado no coinciden");
                }

                // A fresh link list is built from the request and replaces the loaded links
                // wholesale, so any client invoice missing from the request is dropped. A missing
                // client invoice or a zero amount aborts the update.
                List<SupplierInvoiceDetail_ClientInvoice> clientInvoiceList = new List<SupplierInvoiceDetail_ClientInvoice>();
                foreach (var clientInvoiceData in request.UpdateData.ClientInvoiceList) {

                    var clientInvoice = await this._repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == clientInvoiceData.ClientInvoiceId);
                    if (clientInvoice == null) {
                        throw new GeneralException("La factura del cliente no es válida");
                    }

                    if (clientInvoiceData.Amount == 0) {
                        throw new GeneralException("Debe especificar los montos por cada factura de cliente");
                    }

                    clientInvoiceList.Add(new SupplierInvoiceDetail_ClientInvoice() {
                        ClientInvoiceId = clientInvoiceData.ClientInvoiceId,
                        Amount = clientInvoiceData.Amount
                    });
                }
                updateData.ClientInvoiceList = clientInvoiceList;

                // The detail amount must equal the sum of the client invoice amounts exactly. For
                // example, a planned payment of 1000 split as 600 and 400 passes, while 600 and
                // 300 throws.
                if (updateData.Amount != updateData.ClientInvoiceList.Sum(p => p.Amount)) {
                    throw new GeneralException("El monto del pago planificado no coincide con el total de las factura de cliente");
                }
            } else {
                // PM suppliers take the amount straight from the request, and any planned payment
                // link is cleared.
                updateData.Amount = request.UpdateData.Amount;
                updateData.SupplierPaymentId = null;

                // If the order id does not match a legal document, the lookup is skipped without
                // error and the previous payment days, contract file and order id stay unchanged.
                if (request.UpdateData.OrderId != null) {
                    SupplierLegalDocument? supplierLegalDocument = await this._repository.SingleOrDefault<SupplierLegalDocument>(p => p.Id == request.UpdateData.OrderId!.Value);
                    if (supplierLegalDocument != null) {
                        updateData.PaymentDays = supplierLegalDocument.PaymentDays;
                        updateData.ContractFile = supplierLegalDocument.FileName;
                        updateData.OrderId = supplierLegalDocument.Id;
                    }
                }
            }

            // The expense is fetched only when the id changes, and it is assigned through the
            // Expense navigation property.
            if (updateData.ExpenseId != request.UpdateData.ExpenseId) {
                var expense = await this._repository.SingleOrDefault<Expense>(t => t.Id == request.UpdateData.ExpenseId && t.Status != GeneralStatusEnum.Deleted);
                if (expense == null) {
                    throw new GeneralException("El tipo de gasto no es válido");
                }
                updateData.Expense = expense;
            }

            // The limit applies to the amount multiplied by the invoice's MxnToUsdExchange. For
            // example, with an exchange of 17.5, an amount of 20000 gives exactly 350000 and
            // passes, while 20001 throws.
            if (updateData.Amount * updateData.SupplierInvoice.MxnToUsdExchange > 350000) {
                throw new GeneralException("El monto no es válido, debe ser menor o igual a 350,000 MXN");
            }

            updateData.Description = request.UpdateData.Description.Trim();

            // All tracked changes are written together, including the cleared links on other
            // detail lines.
            await this._unitOfWork.SaveChangesAsync();

            // The event is published only after the save. If publishing fails, the saved changes
            // stay in place, but the caller still receives the error wrapped below.
            await this._mediator.Publish(new SupplierInvoiceDetailUpdateEvent(updateData, loggedUser.Employee.FullName), cancellationToken);
        } catch(Exception exception) {
            throw new GeneralException("Error al actualizar el registro", exception.Message);
        }
    }
}
