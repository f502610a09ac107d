/*
 * Deletes one client invoice payment after checking that the payment exists, that the logged-in
 * user holds an allowed profile, and that its invoice is Approved or Paid. A Paid invoice is
 * rolled back first: the client payments in both report sections become Planned and the invoice
 * status steps back. The delete and the invoice changes are saved by one SaveChangesAsync call. A
 * deletion event carrying the payment and the user's full name is published only after that save.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoicePaymentUseCases.Notifications;
using UseCases.ClientInvoicePaymentUseCases.Requests;

namespace UseCases.ClientInvoicePaymentUseCases.RequestHandlers
{
    public class ClientInvoicePaymentDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork,
        IMediator mediator) : AsyncRequestHandler<ClientInvoicePaymentDeleteInputPort>
    {
        private readonly ITelnelorRepository _repository = repository;
        private readonly IUnitOfWork _unitOfWork = unitOfWork;
        private readonly IMediator _mediator = mediator;

        protected override async Task Handle(ClientInvoicePaymentDeleteInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The payment is found by comparing its Id with the request's ClientInvoiceId
                // value.
                var payment = await _repository.SingleOrDefault<ClientInvoicePayment>(x => x.Id == request.ClientInvoiceId);

                if (payment == null)
                    throw new GeneralException("El registro no existe");

                // A second include chain loads each extra profile's Profile, so the check below
                // can read every short name, main and extra.
                var loggedUser = await _repository.SingleOrDefaultNoTracking<User>(x => x.Id == request.LoggedUserId,
                            new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => ((Employee)e).Profile } },
                            new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => ((Employee)e).ExtraProfiles, p => ((EmployeeExtraProfile)p).Profile } });

                if (loggedUser == null)
                    throw new GeneralException("El usuario autenticado no es válido");

                var profiles = new List<string> { loggedUser.Employee.Profile.ShortName };
                profiles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // Passes when any profile is Admin or Acc_Rec_Payable; for example, main Sales
                // plus extra Admin is allowed, while main Sales alone is refused.
                if (profiles.All(u => u != "Admin" && u != "Acc_Rec_Payable"))
                    throw new GeneralException("El usuario no tiene permiso para la acción solicitada");

                // Both sections are loaded with their client payments because the Paid branch
                // below rewrites those statuses.
                var invoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == payment.ClientInvoiceId,
                    new IncludeSpecificationBase<ClientInvoiceMaster> { Include = p => p.Section1, ThenIncludes = { p => ((FinancialReportSection1)p).ClientPayment } },
                    new IncludeSpecificationBase<ClientInvoiceMaster> { Include = p => p.Section2, ThenIncludes = { p => ((FinancialReportSection2)p).ClientPayment } });

                if (invoice == null)
                    throw new GeneralException("El identificador de la factura no es válido");

                // Only Approved or Paid invoices may lose a payment; Delivered and every
                // other status are refused.
                if (invoice.Status != InvoiceStatusEnum.Approved && invoice.Status != InvoiceStatusEnum.Paid)
                    throw new GeneralException("La factura tiene un status que no permite la acción");

                if (invoice.Status == InvoiceStatusEnum.Paid)
                {
                    // Every client payment in both sections is reset, not only one tied to the
                    // deleted payment.
                    foreach (var s in invoice.Section1)
                        s.ClientPayment.Status = PaymentStatusEnum.Planned;
                    foreach (var s in invoice.Section2)
                        s.ClientPayment.Status = PaymentStatusEnum.Planned;
                    // A paid invoice reverts to Delivered if it was already sent to the
                    // client, otherwise to Approved.
                    invoice.Status = invoice.SentToClientDate != null ? InvoiceStatusEnum.Delivered : InvoiceStatusEnum.Approved;
                }

                // The delete and the status changes above are committed together by the single
                // save that follows.
                _repository.Delete(payment);
                await _unitOfWork.SaveChangesAsync();
                // A failed save throws before this line, so no event is raised for it.
                await _mediator.Publish(new ClientInvoicePaymentDeleteEvent(payment, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every failure, including the validation exceptions above, is rewrapped here, so
                // callers see this message with the specific reason as the inner exception.
                throw new GeneralException("Error al eliminar el pago de la factura", ex);
            }
        }
    }
}
