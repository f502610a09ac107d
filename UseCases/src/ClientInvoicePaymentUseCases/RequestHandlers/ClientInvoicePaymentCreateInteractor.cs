/*
 * Records a payment against a client invoice after checking the caller's profiles, the invoice
 * status and the remaining balance, then marks the invoice and its report payments as paid when
 * the payment settles it. Handle loads the logged user with their profiles and the invoice with
 * its sections, payments and details. It then builds a ClientInvoicePayment, queues it through the
 * repository, applies any status changes, commits through the unit of work and only then publishes
 * a ClientInvoicePaymentCreateEvent via MediatR.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Enums;
using MediatR;
using UseCases.ClientInvoicePaymentUseCases.Notifications;
using UseCases.ClientInvoicePaymentUseCases.Requests;

namespace UseCases.ClientInvoicePaymentUseCases.RequestHandlers
{
    public class ClientInvoicePaymentCreateInteractor
        : AsyncRequestHandler<ClientInvoicePaymentCreateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientInvoicePaymentCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        /// <summary>
        /// All permission and validation checks throw before anything is queued, so a rejected
        /// request leaves no pending changes to save.
        /// </summary>
        protected async override Task Handle(ClientInvoicePaymentCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Both include specifications start from Employee so that the primary Profile and
                // each ExtraProfiles entry's Profile are loaded for the checks below.
                var loggedUser = await _repository.SingleOrDefaultNoTracking<User>(
                    x => x.Id == request.LoggedUserId,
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
                            e => (e as Employee).ExtraProfiles,
                            p => (p as EmployeeExtraProfile).Profile
                        }
                    });

                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // Short names of the primary profile and every extra profile go into one list so a
                // single check covers both.
                var loggedUserProfiles = new List<string> { loggedUser.Employee.Profile.ShortName };

                loggedUserProfiles.AddRange(
                    loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // Passes when at least one profile is Admin or Acc_Rec_Payable; for example, a
                // primary Sales profile with an extra Admin profile is accepted.
                if (loggedUserProfiles.All(u => u != "Admin" && u != "Acc_Rec_Payable"))
                {
                    throw new GeneralException("El usuario no tiene permiso para la acción solicitada");
                }

                // Details and Payments feed the balance calculation, and Section1 and Section2
                // with their ClientPayment are loaded so their statuses can be set when the
                // invoice is settled.
                var invoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(
                    p => p.Id == request.Model.ClientInvoiceId,
                    new IncludeSpecificationBase<ClientInvoiceMaster>
                    {
                        Include = p => p.Section1,
                        ThenIncludes =
                        {
                            p => (p as FinancialReportSection1).ClientPayment
                        }
                    },
                    new IncludeSpecificationBase<ClientInvoiceMaster>
                    {
                        Include = p => p.Section2,
                        ThenIncludes =
                        {
                            p => (p as FinancialReportSection2).ClientPayment
                        }
                    },
                    new IncludeSpecificationBase<ClientInvoiceMaster>(x => x.Payments),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(x => x.Details));

                if (invoice == null)
                {
                    throw new GeneralException("El identificador de la factura no es válido");
                }

                // Paid is accepted here as well as Delivered and Approved, so an invoice
                // already marked paid can still take a payment if its computed balance allows one.
                if (invoice.Status != InvoiceStatusEnum.Delivered
                    && invoice.Status != InvoiceStatusEnum.Paid
                    && invoice.Status != InvoiceStatusEnum.Approved)
                {
                    throw new GeneralException("La factura tiene un status que no permite la acción");
                }

                // Both sums are rounded to two decimals before subtracting; for example, details
                // totalling 1000.004 and payments of 400 give a balance of 600.00.
                var invoiceTotal = Math.Round(invoice.Details.Sum(x => x.Total), 2);
                var payedTotal = Math.Round(invoice.Payments.Sum(x => x.InvoicePayed), 2);
                var balance = invoiceTotal - payedTotal;

                // With that balance, an InvoicePayed of 600 is accepted, including an exact match,
                // while 600.01 is rejected.
                if (balance < request.Model.InvoicePayed)
                {
                    throw new GeneralException("El monto del pago supera el saldo de la factura");
                }

                // PaymentDate keeps only the date part, and RegisteredBy stores the employee's
                // full name.
                var clientInvoicePayment = new ClientInvoicePayment
                {
                    ClientInvoiceId = invoice.Id,
                    PaymentDate = request.Model.PaymentDate.Date,
                    CurrencyPayedId = request.Model.CurrencyTypeId,
                    AmountPayed = request.Model.AmountPayed,
                    InvoicePayed = request.Model.InvoicePayed,
                    ExchangeRate = request.Model.ExchangeRate,
                    RegisteredBy = loggedUser.Employee.FullName,
                    Comments = request.Model.Comments,
                    IsPayed = request.Model.IsPayed
                };

                // Set when a PDF or an XML payment complement is supplied, and passed to the
                // event; each file path is copied only together with its content.
                var eventEmitted = false;

                if (!string.IsNullOrWhiteSpace(request.Model.PaymentComplementPdf))
                {
                    clientInvoicePayment.PaymentComplementPdf = request.Model.PaymentComplementPdf;
                    clientInvoicePayment.PaymentComplementPdfFilePath = request.Model.PaymentComplementPdfFilePath;
                    eventEmitted = true;
                }

                if (!string.IsNullOrWhiteSpace(request.Model.PaymentComplementXml))
                {
                    clientInvoicePayment.PaymentComplementXml = request.Model.PaymentComplementXml;
                    clientInvoicePayment.PaymentComplementXmlFilePath = request.Model.PaymentComplementXmlFilePath;
                    eventEmitted = true;
                }

                // Create only queues the payment; nothing is written until SaveChangesAsync.
                await _repository.Create(clientInvoicePayment);

                // Settlement needs the payment to equal the remaining balance after rounding and
                // to be flagged IsPayed; for example, a balance of 600.00 matches an InvoicePayed
                // of 600.001.
                if (balance == Math.Round(request.Model.InvoicePayed, 2) && clientInvoicePayment.IsPayed)
                {
                    // Every payment in the loaded Payments collection must also be IsPayed before
                    // each section report's ClientPayment and the invoice itself become Paid.
                    if (invoice.Payments.All(x => x.IsPayed))
                    {
                        foreach(var report in invoice.Section1)
                        {
                            report.ClientPayment.Status = PaymentStatusEnum.Paid;
                        }

                        foreach (var report in invoice.Section2)
                        {
                            report.ClientPayment.Status = PaymentStatusEnum.Paid;
                        }

                        invoice.Status = InvoiceStatusEnum.Paid;
                    }
                }

                // Commits the new payment and any status changes together.
                await _unitOfWork.SaveChangesAsync();
                // Because publishing comes after the save, no event is raised when the save
                // throws.
                await _mediator.Publish(new ClientInvoicePaymentCreateEvent(clientInvoicePayment, eventEmitted, loggedUser.Employee.FullName), cancellationToken);
            }
            catch(Exception ex)
            {
                // Any exception, including the validation GeneralExceptions above, is rethrown as
                // a GeneralException with this message, keeping the original as the inner
                // exception.
                throw new GeneralException("Error al guardar el pago de la factura", ex);
            }
        }
    }
}
