/*
 * Adds one line item (a SupplierInvoiceDetail) to an existing supplier invoice, handling a MediatR
 * request. It checks the logged-in user, the invoice, the project and the expense type, then
 * builds the detail along one of two paths depending on the invoice's IsPmSupplier flag. One path
 * binds the detail to a planned supplier payment and splits it across client invoices. The other
 * takes the amount from the request and an optional order. After a currency-adjusted amount limit
 * is checked, the detail is created and saved through the unit of work, and a creation event is
 * published.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.SupplierInvoiceDetailUseCases.Notifications;
using UseCases.SupplierInvoiceDetailUseCases.Requests;

namespace UseCases.SupplierInvoiceDetailUseCases.RequestHandlers
{
    /// <summary>
    /// Handles the create request with no response value; callers learn of failure only through the
    /// GeneralException thrown from Handle.
    /// </summary>
    public class SupplierInvoiceDetailCreateInteractor : AsyncRequestHandler<SupplierInvoiceDetailCreateInputPort>
    {
        /// <summary>
        /// Used for every read and for the create; entities loaded through Search or
        /// SingleOrDefault are the ones later persisted by _unitOfWork.
        /// </summary>
        private readonly ITelnelorRepository _repository;
        /// <summary>
        /// Commits the new detail and any edits to other details in one SaveChangesAsync call.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Publishes SupplierInvoiceDetailCreateEvent only after the save has succeeded.
        /// </summary>
        private readonly IMediator _mediator;

        public SupplierInvoiceDetailCreateInteractor(ITelnelorRepository repository,
                                         IUnitOfWork unitOfWork,
                                         IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }
        /// <summary>
        /// Each check throws on the first failure, so nothing is created or saved unless every
        /// check passes.
        /// </summary>
        protected async override Task Handle(SupplierInvoiceDetailCreateInputPort request,
                                                CancellationToken cancellationToken)
        {
            try
            {
                // Employee and its Profile are included because the permission check reads
                // Profile.ShortName and the published event reads Employee.FullName.
                var user = await this._repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId
                                                                                                    && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                                                                                            new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
                                                                                            {
                                                                                                Include = p => p.Employee,
                                                                                                ThenIncludes = { (e) => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).Profile }

                                                                                            });

                if (user == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                var concept = new SupplierInvoiceDetail();

                var supplierInvoice = await this._repository.SingleOrDefault<SupplierInvoice>(p => p.Id == request.CreateData.SupplierInvoiceId,
                                                                                        new IncludeSpecificationBase<SupplierInvoice>[]
                                                                                            {
                                                                                    new IncludeSpecificationBase<SupplierInvoice>(x => x.CurrencyType)
                                                                                            });

                if (supplierInvoice == null)
                {
                    throw new GeneralException("La solicitud de pago a proveedor no es válida");
                }

                // Invoices already in an approval status cannot receive new details.
                if (supplierInvoice.IsApprovalStatus)
                {
                    throw new GeneralException("La solicitud de pago a proveedor tiene un status que no permite la acción");
                }

                // Only the employee who requested the invoice may add details, unless the user's
                // profile short name is "Admin".
                if (supplierInvoice.RequestedByEmployeeId != user.EmployeeId
                    && user.Employee.Profile.ShortName != "Admin")
                {
                    throw new GeneralException("No tiene permiso para agregar el registro");
                }

                var exchanges = await this._repository.SearchNoTracking<BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyTypeHistory>(x => x.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                // SetExchange receives every non-deleted exchange history row before the limit
                // check below reads MxnToUsdExchange on this same invoice.
                supplierInvoice.SetExchange(exchanges);

                concept.SupplierInvoice = supplierInvoice;

                var project = await this._repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Project.Project>(p => p.Id == request.CreateData.ProjectId);

                if (project == null)
                {
                    throw new GeneralException("El proyecto no es válido");
                }

                // Only Approved, UnderConstruction and Closed projects pass; the empty branch lets
                // them continue and every other status throws.
                if (project.EntityStatus == BELROREN.Domain.Enums.ProjectStatusEnum.Approved
                    || project.EntityStatus == BELROREN.Domain.Enums.ProjectStatusEnum.UnderConstruction
                    || project.EntityStatus == BELROREN.Domain.Enums.ProjectStatusEnum.Closed)
                {
                    //continúa
                }
                else
                {
                    throw new GeneralException("El proyecto tiene un status que no permite la acción");
                }

                concept.ProjectId = project.Id;

                // Invoices that are not PM-supplier invoices need both a planned payment ID, where
                // null and 0 count as missing, and at least one client invoice.
                if (!supplierInvoice.IsPmSupplier
                    && (request.CreateData.SupplierPaymentId == null
                        || request.CreateData.SupplierPaymentId == 0))
                {
                    throw new GeneralException("Debe especificar el pago planificado");
                }

                if (!supplierInvoice.IsPmSupplier
                    && request.CreateData.ClientInvoiceList.Any() == false)
                {
                    throw new GeneralException("Debe especificar la factura de cliente que se usará para el pago de proveedor");
                }

                if (!supplierInvoice.IsPmSupplier)
                {
                    // Reading SupplierPaymentId.Value is guarded by the null check above;
                    // LegalDocument and its ProjectSupplier are included for the currency check
                    // and PaymentDays.
                    var payment = await this._repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Project.ProjectSupplierPayment>(p => p.Id == request.CreateData.SupplierPaymentId.Value,
                                                                                                            new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.ProjectSupplierPayment>
                                                                                                            {
                                                                                                                Include = p => p.LegalDocument,
                                                                                                                ThenIncludes = { (d) => (d as BELROREN.Domain.POCOEntities.Project.ProjectSupplierLegalDocument).ProjectSupplier }

                                                                                                            });
                    if (payment == null)
                    {
                        throw new GeneralException("El pago programado del proveedor no es válido");
                    }

                    // Finds details on other invoices that already point at this payment; a
                    // tracked Search is used because the loop edits them.
                    var otherInvoices = await this._repository.Search<SupplierInvoiceDetail>(p => p.SupplierPaymentId == request.CreateData.SupplierPaymentId.Value,
                                                                                            new IncludeSpecificationBase<SupplierInvoiceDetail>[]
                                                                                            {
                                                                                                new IncludeSpecificationBase<SupplierInvoiceDetail>(x => x.SupplierInvoice)
                                                                                            });

                    // If any of those invoices is in approval status the request fails; otherwise
                    // each old detail loses the payment and its Amount drops to 0, so the payment
                    // moves to the new detail.
                    foreach (var other in otherInvoices)
                    {
                        if (other.SupplierInvoice.IsApprovalStatus)
                        {
                            throw new GeneralException("El pago programado del cliente está vinculado a otra factura");
                        }

                        other.SupplierPayment = null;
                        other.Amount = 0;
                    }

                    // The payment's legal document and the invoice must share a currency type,
                    // since the detail takes the payment's SubTotal unconverted.
                    if (payment.LegalDocument.CurrencyTypeId != supplierInvoice.CurrencyTypeId)
                    {
                        throw new GeneralException("El tipo de moneda de la solicitud de pago a proveedor y el del pago planificado no coinciden");
                    }

                    concept.SupplierPaymentId = payment.Id;
                    // On this path the request's Amount is ignored; the detail amount is the
                    // planned payment's SubTotal.
                    concept.Amount = payment.SubTotal;
                    concept.PaymentDays = payment.LegalDocument.ProjectSupplier.PaymentDays;

                    foreach (var clientInvoiceData in request.CreateData.ClientInvoiceList)
                    {
                        var clientInvoice = await this._repository.SingleOrDefault<BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster>(p => p.Id == clientInvoiceData.ClientInvoiceId);

                        if (clientInvoice == null)
                        {
                            throw new GeneralException("La factura del cliente no es válida");
                        }

                        // Zero amounts are rejected per client invoice; each entry becomes a join
                        // row carrying that amount.
                        if (clientInvoiceData.Amount == 0)
                        {
                            throw new GeneralException("Debe especificar los montos por cada factura de cliente");
                        }

                        concept.ClientInvoiceList.Add(new SupplierInvoiceDetail_ClientInvoice
                        {
                            ClientInvoiceId = clientInvoiceData.ClientInvoiceId,
                            Amount = clientInvoiceData.Amount
                        });
                    }

                    // The client invoice amounts must add up exactly to the payment amount: with
                    // SubTotal 1000, amounts 600 and 400 pass, but 600 and 300 (sum 900) throw.
                    if (concept.Amount != concept.ClientInvoiceList.Sum(p => p.Amount))
                    {
                        throw new GeneralException("El monto del pago planificado no coincnide con el total de la factura de cliente");
                    }
                }
                else
                {
                    // PM-supplier path: the amount comes straight from the request, and no payment
                    // or client invoice checks apply.
                    concept.Amount = request.CreateData.Amount;

                    // The order is optional; an OrderId that matches no document is skipped
                    // silently, leaving PaymentDays, ContractFile and OrderId unset.
                    if (request.CreateData.OrderId.HasValue)
                    {
                        var pmOrder = await this._repository.SingleOrDefault<BELROREN.Domain.POCOEntities.SupplierInvoice.SupplierLegalDocument>(p => p.Id == request.CreateData.OrderId.Value);

                        if (pmOrder != null)
                        {
                            concept.PaymentDays = pmOrder.PaymentDays;
                            concept.ContractFile = pmOrder.FileName;
                            concept.OrderId = pmOrder.Id;
                        }
                    }
                }

                // Deleted expense types are treated as not found.
                var expense = await this._repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.Expense>(t => t.Id == request.CreateData.ExpenseId
                                                                                                                    && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

                if (expense == null)
                {
                    throw new GeneralException("El tipo de gasto no es válido");
                }

                concept.ExpenseId = expense.Id;

                // The amount times the invoice's MxnToUsdExchange must not exceed 350000: an
                // amount of 20000 with a factor of 18 gives 360000 and is rejected, while a factor
                // of 17 gives 340000 and passes.
                if (concept.Amount * supplierInvoice.MxnToUsdExchange > 350000M)
                {
                    throw new GeneralException("El monto no es válido, debe ser menor o igual a 350,000 MXN");
                }

                // Leading and trailing whitespace is removed from the stored description.
                concept.Description = request.CreateData.Description.Trim();

                await _repository.Create(concept);

                // Saves the new detail together with the cleared payment links on other details in
                // one call.
                await _unitOfWork.SaveChangesAsync();

                // The event carries the saved detail and the acting employee's full name; a failed
                // save throws first, so no event is published.
                await _mediator.Publish(new SupplierInvoiceDetailCreateEvent(concept, user.Employee.FullName), cancellationToken);

                user = null;
                concept = null;
                supplierInvoice = null;
            }
            catch (Exception error)
            {
                // Every exception, including the validation messages thrown above, is rethrown as
                // a GeneralException with a generic message and the original message as the second
                // argument.
                throw new GeneralException("Error al registrar un concepto a la solicitud de pago a proveedor", error.Message);
            }
        }
    }
}
