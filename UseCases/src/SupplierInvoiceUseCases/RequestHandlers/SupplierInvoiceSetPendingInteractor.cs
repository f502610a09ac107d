/*
 * Validates a supplier payment request and, if every check passes, moves it to Pending, saves it
 * and publishes an event. The handler loads the request with a deep graph of details, projects,
 * planned supplier payments, orders and linked client invoices. It then checks, in order, the
 * request's status and amounts, the supplier's accounting standing, the caller's rights and any
 * unresolved review issues. Per-detail balance rules come next and differ between PM suppliers and
 * other suppliers. Exchange-rate history is loaded once and pushed into every entity through
 * SetExchange calls, so these calls must run before any USD or MXN amount is read.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.SupplierInvoiceUseCases.Notifications;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace UseCases.SupplierInvoiceUseCases.RequestHandlers;

/// <summary>
/// MediatR handler with no response value: it returns normally on success and signals every failure
/// by throwing a GeneralException.
/// </summary>
public class SupplierInvoiceSetPendingInteractor : AsyncRequestHandler<SupplierInvoiceSetPendingInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;
    
    public SupplierInvoiceSetPendingInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }
    
    protected override async Task Handle(SupplierInvoiceSetPendingInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Each include spec is a separate path from the root, so Details and Project are named
            // again for every branch. Together they load everything the checks below read,
            // including the other supplier invoices that share each linked client invoice.
            var invoice = await _repository.SingleOrDefault<SupplierInvoice>(p => p.Id == request.SupplierInvoiceId, 
                new(x => x.Supplier),
                new() { Include = x => x.RequestedByEmployee, ThenIncludes = { e => (e as Employee).EmployeeExtension } }, 
                new(x => x.CurrencyType), 
                new() { Include = d => d.Details, ThenIncludes = { p => (p as SupplierInvoiceDetail).Project,
                    p => (p as Project).Expenses, x => (x as ProjectExpense).CurrencyType } },
                new() { Include = d => d.Details, ThenIncludes = { p => (p as SupplierInvoiceDetail).Project,
                    p => (p as Project).ClientLegalDocuments, p => (p as ProjectClientLegalDocument).CurrencyType } },
                new() { Include = d => d.Details, ThenIncludes = { p => (p as SupplierInvoiceDetail).Project,
                    p => (p as Project).ClientLegalDocuments, p => (p as ProjectClientLegalDocument).ClientPayments } },
                new() { Include = d => d.Details, ThenIncludes = { p => (p as SupplierInvoiceDetail).SupplierPayment,
                    p => (p as ProjectSupplierPayment).LegalDocument } },
                new() { Include = d => d.Details, ThenIncludes = { p => (p as SupplierInvoiceDetail).Order } },
                new() { Include = d => d.Details, ThenIncludes = { p => (p as SupplierInvoiceDetail).ClientInvoiceList, p => (p as SupplierInvoiceDetail_ClientInvoice).ClientInvoice,
                    p => (p as ClientInvoiceMaster).CurrencyType } },
                new() { Include = d => d.Details, ThenIncludes = { p => (p as SupplierInvoiceDetail).ClientInvoiceList,
                    p => (p as SupplierInvoiceDetail_ClientInvoice).ClientInvoice, p => (p as ClientInvoiceMaster).Details } },
                new() { Include = d => d.Details, ThenIncludes = { p => (p as SupplierInvoiceDetail).ClientInvoiceList,
                    p => (p as SupplierInvoiceDetail_ClientInvoice).ClientInvoice, p => (p as ClientInvoiceMaster).SupplierInvoiceList,
                    p => (p as SupplierInvoiceDetail_ClientInvoice).SupplierInvoiceDetail, p => (p as SupplierInvoiceDetail).SupplierInvoice,
                    p => (p as SupplierInvoice).CurrencyType } });

            if (invoice == null)
                throw new GeneralException("La solicitud de pago a proveedor no es válida");

            // Requests already in an approval status are rejected, so a request cannot be sent
            // twice.
            if (invoice.IsApprovalStatus)
                throw new GeneralException("La solicitud tiene un status que no permite la acción");

            // Any() is tested first because an empty Details list would also sum to zero. A
            // request with details whose amounts add up to exactly zero is rejected as well.
            if (!invoice.Details.Any() || invoice.Details.Sum(p => p.Amount) == decimal.Zero)
                throw new GeneralException("Debe especificar conceptos con montos válidos en el detalle del pago a proveedor");
            
            //Validar que exista supplier en contabilidad y que esté alta y activo
            if (!invoice.Supplier.RegisteredInAccounting || invoice.Supplier.Status != GeneralStatusEnum.Active)
                throw new GeneralException("No se puede solicitar pagos al proveedor. Revise que el provedor se encuentre activo y esté dado de alta en contabilidad");

            // Deleted users are filtered out, so a soft-deleted account gets the same error as an
            // unknown id.
            var user = await _repository.SingleOrDefault<User>(p =>
                    p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } },
                new() { Include = e => e.Employee, ThenIncludes = { e => (e as Employee).EmployeeExtension } });
            
            if(user == null)
                throw new GeneralException("El usuario autenticado no es válido");

            // Access is granted to the original requester, to any employee whose profile short
            // name is "Admin", or to someone in the requester's business unit. With the
            // null-conditional operators, two missing extensions or business unit ids compare as
            // equal, so that case also passes.
            if (invoice.RequestedByEmployeeId != user.EmployeeId && user.Employee.Profile.ShortName != "Admin")
            {
                if(invoice.RequestedByEmployee.EmployeeExtension?.BusinessUnitId !=
                    user.Employee.EmployeeExtension?.BusinessUnitId)
                    throw new GeneralException("No tiene permisos para enviar la solicitud");
            }
            
            //Válidar que no tenga observaciones en la revisión solventadas
            var invoiceIssueResult = await _repository.Search<SupplierInvoiceIssue>(p =>
                p.SupplierInvoiceId == invoice.Id);
            
            // Review issues are fetched as a separate query. A single issue with Solved false
            // blocks the request, and having no issues at all passes.
            if(invoiceIssueResult.Any(i => !i.Solved))
                throw new GeneralException("No se puede enviar la solicitud con observaciones de la revisión sin resolver");

            //factor de conversión USD a MXN y MXN a USD
            var result = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);
            // Sets the request's own conversion values. AmountUsd, AmountMxn and UsdExchange are
            // read later and depend on this call.
            invoice.SetExchange(result);
            
            //Validación de tipos de moneda y factura de cliente
            if (!invoice.IsPmSupplier)
            {
                foreach (var invoiceDetail in invoice.Details)
                {
                    if (invoiceDetail.Project == null)
                        throw new GeneralException($"{invoiceDetail.Description}. El proyecto no es válido");
                    
                    // Project client documents and expenses get the same rates before their USD
                    // totals are summed below.
                    invoiceDetail.Project.SetClientDocAndPaymentsExchange(result);
                    invoiceDetail.Project.SetExpensesExchange(result);

                    var clientDocPayment =
                        invoiceDetail.ClientInvoiceList.Select(x => x.ClientInvoice).ToList();
                    
                    foreach(var clientPayment in clientDocPayment)
                        clientPayment.SetExchange(result);
                    
                    var totalClientLegalUsd = invoiceDetail.Project.ClientLegalDocuments.Sum(p => p.SubTotalUsd);
                    var totalExpenseUsd = invoiceDetail.Project.Expenses.Sum(e => e.RealSupplierPaymentUsd);
                    
                    // Project balance is client document subtotals minus real supplier payments,
                    // both in USD. Example: 10,000 of client documents and 7,000 of expenses leave
                    // 3,000, so a detail of 3,500 USD throws.
                    if(invoiceDetail.AmountUsd > totalClientLegalUsd - totalExpenseUsd)
                    
                        throw new GeneralException("El proyecto no tiene saldo para el pago al proveedor");
                    
                    if(invoiceDetail.SupplierPayment == null)
                        throw new GeneralException($"{invoiceDetail.Description}. Está sin vincular con un pago planificado del proveedor");
                    
                    // Exact match against the planned payment's subtotal, in the request's own
                    // currency amounts.
                    if(invoiceDetail.SupplierPayment.SubTotal != invoiceDetail.Amount)
                        throw new GeneralException($"{invoiceDetail.Description}. El monto del pago planificado del proveedor fue modificado después de vincularlo a la solicitud de pago a proveedor");
                    
                    if(invoiceDetail.SupplierPayment.LegalDocument.CurrencyTypeId !=
                       invoice.CurrencyTypeId)
                        throw new GeneralException(
                            $"{invoiceDetail.Description}. El pago planificado del proveedor tiene diferente tipo de moneda que la solicitud de pago a proveedor");
                    
                    //Validar que el pago planificado del proveedor no esté vinculado a otra solicitud de pago a proveedor
                    var supplierInvoiceDetailList = await _repository.Search<SupplierInvoiceDetail>(p =>
                            p.SupplierPaymentId == invoiceDetail.SupplierPayment.Id,
                        new IncludeSpecificationBase<SupplierInvoiceDetail>(x => x.SupplierInvoice)); 
                    
                    // Other details pointing at the same planned payment only block this one if
                    // their request is in an approval status. The current detail is excluded by
                    // id.
                    foreach(var detail in supplierInvoiceDetailList.Where(p => p.Id != invoiceDetail.Id))
                        if(detail.SupplierInvoice.IsApprovalStatus)
                            throw new GeneralException(
                                $"{invoiceDetail.Description}. El pago planificado del proveedor está vinculado a otra pago a proveedor");
                    
                    if(!invoiceDetail.ClientInvoiceList.Any())
                        throw new GeneralException($"{invoiceDetail.Description}. Necesita indicar al menos una factura para cubrir el pago a proveedor");

                    foreach (var clientInvoice in invoiceDetail.ClientInvoiceList)
                    {
                        if(clientInvoice.ClientInvoice == null)
                            throw new GeneralException($"{invoiceDetail.Description}. Tiene una factura del cliente que no es válida");
                        
                        if(clientInvoice.Amount == decimal.Zero)
                            throw new GeneralException($"{invoiceDetail.Description}. Debe especificar los montos por cada factura de cliente");

                        // Each supplier invoice sharing this client invoice needs its UsdExchange
                        // set before the balance sum below reads it.
                        foreach (var supplierInvoice in clientInvoice.ClientInvoice.SupplierInvoiceList)
                            supplierInvoice.SupplierInvoiceDetail.SupplierInvoice.SetExchange(result);

                        // The amount assigned to this client invoice is turned into USD with the
                        // request's factor, so it can be compared with USD totals.
                        var totalClientLegal = clientInvoice.Amount * invoice.UsdExchange;
                        var totalClientDocumentUsd = clientInvoice.ClientInvoice.Details.Sum(p => p.AmountUsd);

                        // Available balance is the client invoice's USD detail total minus what
                        // other supplier details already claim, each converted with its own
                        // request's factor. This detail is excluded so that resending a request
                        // does not count its own allocation against it. Example: 5,000 USD total
                        // with 3,000 claimed elsewhere leaves 2,000.
                        var amount = totalClientDocumentUsd - clientInvoice.ClientInvoice.SupplierInvoiceList.Where(p =>
                                p.SupplierInvoiceDetailId != invoiceDetail.Id)
                            .Sum(p => p.Amount * p.SupplierInvoiceDetail.SupplierInvoice.UsdExchange);


                        if (totalClientLegal > amount)
                            throw new GeneralException(
                                $"{invoiceDetail.Description}. La factura de cliente {clientInvoice.ClientInvoice.InvoiceNumber} no tiene saldo suficiente para el monto asignado al pago de proveedor");
                    }
                    
                    // The allocations must add up exactly to the detail amount. For example, 1,000
                    // split as 600 and 400 passes, while 600 and 300 throws.
                    if(invoiceDetail.Amount != invoiceDetail.ClientInvoiceList.Sum(p => p.Amount))
                        throw new GeneralException($"El monto del pago planificado no coincide con el total de las factura de cliente");
                }
            }
            else
            {
                // For PM suppliers only the project balance and a linked order are required;
                // planned payments and client invoices are not checked.
                foreach (var invoiceDetail in invoice.Details)
                {
                    if (invoiceDetail.Project == null)
                        throw new GeneralException($"{invoiceDetail.Description}. El proyecto no es válido");
                    
                    invoiceDetail.Project.SetClientDocAndPaymentsExchange(result);
                    invoiceDetail.Project.SetExpensesExchange(result);
                    
                    var totalClientLegalUsd = invoiceDetail.Project.ClientLegalDocuments.Sum(p => p.SubTotalUsd);
                    var totalExpenseUsd = invoiceDetail.Project.Expenses.Sum(e => e.RealSupplierPaymentUsd);
                    
                    if(invoiceDetail.AmountUsd > totalClientLegalUsd - totalExpenseUsd)
                        throw new GeneralException($"{invoiceDetail.Description}. El proyecto no tiene saldo para el pago al proveedor");
                    
                    if(invoiceDetail.Order == null)
                        throw new GeneralException($"{invoiceDetail.Description}. Debe indicar el contrato del proveedor");
                }
            }
            
            //Validar que no exceda los 350,000 MXN
            if(invoice.Details.Sum(p => p.AmountMxn) > 350000M)
                throw new GeneralException($"El monto total no es válido, debe ser menor o igual a 350,000 MXN");

            //Asignar estatus
            invoice.Status = SupplierInvoiceStatusEnum.Pending;
            // Uses local server time.
            invoice.RequestedDate = DateTime.Now;
            
            // Saving happens before publishing, so notification handlers see the persisted Pending
            // state, and a failed save means no event is sent.
            await _unitOfWork.SaveChangesAsync();
                        
            //publish notification
            await _mediator.Publish(new SupplierInvoiceSetPendingEvent(invoice, user.Employee.FullName), cancellationToken);
        }
        catch (Exception e)
        {
            // Every exception, including the validation errors thrown above, is replaced by a new
            // GeneralException carrying a generic message plus the original message text. Only
            // that text is passed on, not the original exception object.
            throw new GeneralException("Error al enviar la solicitud para aprobación", e.Message);
        }
    }
}
