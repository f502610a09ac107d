/*
 * Rejects a client invoice request on behalf of the logged-in user, running as a MediatR request
 * handler. It loads the invoice with its recognizances and checks that the invoice's status allows
 * rejection. It then loads the user with the main and extra employee profiles and checks that the
 * user holds an allowed profile. It also requires an open issue on the invoice. It then marks the
 * invoice and each recognizance as rejected, saves through the unit of work, and only after that
 * publishes a rejection event.
 */
using MediatR;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using System.Linq.Expressions;
using UseCases.ClientInvoiceUseCases.Notifications;
using UseCases.ClientInvoiceUseCases.Requests;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.HumanResources;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers
{
    public class ClientInvoiceRejectRequestInteractor : AsyncRequestHandler<ClientInvoiceRejectRequestInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientInvoiceRejectRequestInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientInvoiceRejectRequestInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Recognizances are included here because they are changed further down and saved
                // with the invoice.
                var clientInvoice = await _repository.SingleOrDefault<ClientInvoiceMaster>
                (
                    p => p.Id == request.ClientInvoiceId,
                    new IncludeSpecificationBase<ClientInvoiceMaster>() { Include = p => p.Recognizances }
                );

                if (clientInvoice is null)
                    throw new GeneralException("El registro no existe");

                // Only Issued, Pending or RequestApproved requests may be rejected.
                if (!(clientInvoice.Status == InvoiceStatusEnum.Issued || clientInvoice.Status == InvoiceStatusEnum.Pending || clientInvoice.Status == InvoiceStatusEnum.RequestApproved))
                    throw new GeneralException("La solicitud de factura tiene un status que no permite la acción");

                // A user whose status is Deleted counts as not found.
                var logged = await _repository.SingleOrDefault<User>
                (
                    p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } }, 
                    new IncludeSpecificationBase<User>() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile } }
                );

                if (logged is null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // The main profile comes first, and the extra profiles are appended after it, so
                // the permission check sees every profile the user holds.
                var userProfiles = new List<string> { logged.Employee.Profile.ShortName };
                userProfiles.AddRange(logged.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // Throws only when none of the user's profiles is one of the three allowed names;
                // for example, profiles "Sales" and "Admin" pass.
                if (userProfiles.All(u => !(u == "Admin" || u == "Operational_Admin" || u == "NORVATEC_Financial_Controller")))
                    throw new GeneralException("El usuario no tiene permiso para la acción solicitada");

                var issue = await _repository.Search<ClientInvoiceIssue>(p => p.ClientInvoiceId == request.ClientInvoiceId);
                // All returns true for an empty list, so an invoice with no issues is refused as
                // well; at least one unsolved issue must exist.
                if (issue.All(p => p.Solved))
                    throw new GeneralException("Debe especificar las observaciones antes de rechazar la solicitud de factura");

                clientInvoice.Status = InvoiceStatusEnum.RequestRejected;

                foreach (var recognizance in clientInvoice.Recognizances)
                    recognizance.Status = GenericFlowStatusEnum.Rejected;

                _repository.Update(clientInvoice);

                // Saving happens before publishing, so if the save throws, no event is sent.
                await _unitOfWork.SaveChangesAsync();

                // The event carries the updated invoice and the rejecting employee's full name.
                await _mediator.Publish(new ClientInvoiceRejectRequestEvent
                (
                    clientInvoice,
                    logged.Employee.FullName
                ), cancellationToken);
            }
            catch (Exception error)
            {
                // Every failure, including the GeneralExceptions thrown above, is rewrapped with
                // this message, and the original message is passed as the second argument.
                throw new GeneralException("Error al rechazar la solicitud de factura", error.Message);
            }
        }
    }
}
