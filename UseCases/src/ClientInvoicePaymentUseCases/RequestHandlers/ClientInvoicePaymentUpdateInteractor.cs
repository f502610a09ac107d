/*
 * Updates an existing client invoice payment and keeps the invoice's paid status consistent with
 * it. The handler loads the payment, checks that the logged-in user holds an allowed profile, and
 * loads the invoice with its concepts, payments and details. It then checks the edited amount
 * against the remaining balance and copies the new values onto the payment. It marks the invoice
 * and its concepts paid or reverts them, saves through the unit of work, and only then publishes
 * an update event.
 */
using MediatR;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Enums;
using UseCases.ClientInvoicePaymentUseCases.Requests;
using UseCases.ClientInvoicePaymentUseCases.Notifications;

namespace UseCases.ClientInvoicePaymentUseCases.RequestHandlers
{
    /// <summary>
    /// Interactor  - Permite ejecutar los servicios para Actualizar un pago de factura existente.
    /// </summary>
    public class ClientInvoicePaymentUpdateInteractor : AsyncRequestHandler<ClientInvoicePaymentUpdateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientInvoicePaymentUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientInvoicePaymentUpdateInputPort request, CancellationToken cancellationToken)
        {
            try
            {

                // The payment uses the tracking lookup, unlike the user lookup below, so the field
                // edits made later are persisted by SaveChangesAsync without an explicit update
                // call.
                var payment = await _repository.SingleOrDefault<ClientInvoicePayment>(x => x.Id == request.Model.Id);

                if (payment is null)
                {
                    throw new GeneralException("El registro no existe");
                }

                var user = await _repository.SingleOrDefaultNoTracking<User>(x => x.Id == request.LoggedUserId,
                    new IncludeSpecificationBase<User>() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee)!.Profile } },
                    new IncludeSpecificationBase<User>() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee)!.ExtraProfiles, p => (p as EmployeeExtraProfile)!.Profile } }
                );

                if (user is null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // Collects the main profile and every extra profile, so permission can come from
                // any of them.
                List<string>? profilesShortNames = [user!.Employee.Profile.ShortName, ..user!.Employee.ExtraProfiles.Select(e => e.Profile.ShortName)];

                // The request passes if at least one profile is Admin or Acc_Rec_Payable.
                if (profilesShortNames.All(u => u != "Admin" && u != "Acc_Rec_Payable"))
                {
                    throw new GeneralException("El usuario no tiene permiso para la acción solicitada");
                }

                // The includes load every piece the later steps read or change: details for the
                // total, payments for the balance, and both concept sections with their
                // ClientPayment for the status updates.
                var invoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == payment.ClientInvoiceId,
                    new IncludeSpecificationBase<ClientInvoiceMaster>() { Include = p => p.Section1, ThenIncludes = { p => (p as FinancialReportSection1)!.ClientPayment } },
                    new IncludeSpecificationBase<ClientInvoiceMaster>() { Include = p => p.Section2, ThenIncludes = { p => (p as FinancialReportSection2)!.ClientPayment } },
                    new IncludeSpecificationBase<ClientInvoiceMaster>(x => x.Payments),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(x => x.Details)
                );

                if (invoice is null)
                {
                    throw new GeneralException("El identificador de la factura no es válido");
                }

                // Only invoices in Approved, Delivered or Paid accept payment edits;
                // any other status rejects the request before the payment is changed.
                if (invoice.Status != InvoiceStatusEnum.Approved
                    && invoice.Status != InvoiceStatusEnum.Delivered && invoice.Status != InvoiceStatusEnum.Paid)
                {
                    throw new GeneralException("La factura tiene un status que no permite la acción");
                }

                var invoiceAmount = Math.Round(invoice.Details.Sum(x => x.Total), 2);
                // The payment being edited is left out, so its old amount is replaced by the new
                // one instead of being counted twice.
                var invoicePayedAmount = Math.Round(invoice.Payments.Where(x => x.Id != payment.Id).Sum(x => x.InvoicePayed), 2);

                // Example: details summing to 1000.004 round to 1000.00, and other payments of 400
                // leave a balance of 600.
                decimal invoiceBalance = invoiceAmount - invoicePayedAmount;

                // Continuing the example, an InvoicePayed of 600 is accepted and 600.01 is
                // rejected. The request value is compared here without rounding.
                if (invoiceBalance < request.Model.InvoicePayed)
                {
                    throw new GeneralException("El monto del pago supera el saldo de la factura");
                }

                // Only the date part is stored, so any time of day sent by the client is dropped.
                payment.PaymentDate = request.Model.PaymentDate.Date;
                payment.CurrencyPayedId = request.Model.CurrencyTypeId;
                payment.AmountPayed = request.Model.AmountPayed;
                payment.InvoicePayed = request.Model.InvoicePayed;
                payment.ExchangeRate = request.Model.ExchangeRate;
                payment.Comments =  request.Model.Comments;
                payment.IsPayed = request.Model.IsPayed;
                // The update time is taken in local server time.
                payment.Updated = DateTime.Now;

                bool fileUpdated = false;

                // A blank PDF or XML field keeps the stored file and path unchanged; fileUpdated
                // records whether either file was replaced and is passed to the event.
                if (!string.IsNullOrWhiteSpace(request.Model.PaymentComplementPdf))
                {
                    payment.PaymentComplementPdf = request.Model.PaymentComplementPdf;
                    payment.PaymentComplementPdfFilePath = request.Model.PaymentComplementPdfFilePath;
                    fileUpdated = true;
                }

                if (!string.IsNullOrWhiteSpace(request.Model.PaymentComplementXml))
                {
                    payment.PaymentComplementXml = request.Model.PaymentComplementXml;
                    payment.PaymentComplementXmlFilePath = request.Model.PaymentComplementXmlFilePath;
                    fileUpdated = true;
                }

                // The invoice is settled only when this payment covers exactly the remaining
                // balance and is itself marked paid. In the example, an InvoicePayed of 600 with
                // IsPayed set qualifies.
                if (invoiceBalance == Math.Round(request.Model.InvoicePayed, 2) && payment.IsPayed)
                {
                    // Every other payment must also be paid; if one is still unpaid, the invoice
                    // and concept statuses stay as they were even though the balance is covered.
                    if (invoice.Payments.Where(p => p.Id != payment.Id).All(x => x.IsPayed))
                    {
                        foreach (var concept in invoice.Section1)
                        {
                            concept.ClientPayment.Status = PaymentStatusEnum.Paid;
                        }

                        foreach (var concept in invoice.Section2)
                        {
                            concept.ClientPayment.Status = PaymentStatusEnum.Paid;
                        }

                        invoice.Status = InvoiceStatusEnum.Paid;
                    } 
                }

                // This runs after the block above, so it only reverts an invoice that was already
                // Paid before this update; an invoice just marked paid in this call always
                // has IsPayed set here and is not reverted.
                if (invoice.Status == InvoiceStatusEnum.Paid && !payment.IsPayed)
                {
                    foreach (var concept in invoice.Section1)
                    {
                        concept.ClientPayment.Status = PaymentStatusEnum.Planned;
                    }

                    foreach (var concept in invoice.Section2)
                    {
                        concept.ClientPayment.Status = PaymentStatusEnum.Planned;
                    }

                    // A reverted invoice goes back to Delivered if it has a
                    // SentToClientDate, otherwise to Approved.
                    invoice.Status = invoice.SentToClientDate is not null ? InvoiceStatusEnum.Delivered : InvoiceStatusEnum.Approved;  
                }

                // Status changes on the invoice and concepts are saved together with the payment
                // edits in the same call.
                await _unitOfWork.SaveChangesAsync();
                // The event is published only after the save succeeds; it carries the updated
                // payment, the file flag and the employee's full name.
                await _mediator.Publish(new ClientInvoicePaymentUpdateEvent(payment, fileUpdated, user.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every failure is wrapped in a new GeneralException with a generic message,
                // including the GeneralExceptions thrown above. Their specific text survives only
                // as the inner exception.
                throw new GeneralException("Error al actualizar el pago de la factura", ex);
            }
        }
    }
}
