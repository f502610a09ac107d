/*
 * Records the cancellation of a client invoice as a MediatR request handler. It loads the
 * invoice's cancellation record, checks the invoice status, loads the logged-in user with main and
 * extra profiles, and requires one of two profiles. It then sets the status, date and optional
 * document, saves through the unit of work, and publishes a notification. Any exception inside,
 * including the handler's own checks, comes out as a new GeneralException.
 */
using MediatR;
using System.Linq.Expressions;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using UseCases.ClientInvoiceUseCases.Requests;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.Enums;
using UseCases.ClientInvoiceUseCases.Notifications;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers
{
    public class ClientInvoiceSetCanceledInteractor : AsyncRequestHandler<ClientInvoiceSetCanceledInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;
        public ClientInvoiceSetCanceledInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected async override Task Handle(ClientInvoiceSetCanceledInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The cancellation record is found by invoice id and loaded with its invoice,
                // since the status check and the update both go through stored.ClientInvoice.
                var stored = await _repository.SingleOrDefault(p => p.ClientInvoiceId == request.Invoice.InvoiceId,
                    [new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceCanceled>(x => x.ClientInvoice)]);

                if (stored == null)
                    throw new GeneralException("El registro no existe");

                // Only Canceled or CancelApproved invoices pass; a CancelApproved invoice becomes
                // Canceled below, and a Canceled one stays Canceled but gets a new date and
                // document.
                if(stored.ClientInvoice.Status != InvoiceStatusEnum.Canceled && stored.ClientInvoice.Status != InvoiceStatusEnum.CancelApproved)
                    throw new GeneralException("La factura tiene un status que no permite la acción");

                // Users marked Deleted are not found; the second include walks Employee,
                // ExtraProfiles and each Profile so every ShortName can be read below.
                var user = await _repository.SingleOrDefault(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                        new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>[]
                        {
                        new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User> { Include = p => p.Employee, ThenIncludes = { e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee)!.Profile }},
                        new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User> { Include = p => p.Employee, ThenIncludes = { e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee)!.ExtraProfiles, p => (p as BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtraProfile)!.Profile }}
                        });

                if (user == null)
                    throw new GeneralException("El usuario autenticado no es válido");

                var userProfiles = new List<string> { user.Employee.Profile.ShortName};
                userProfiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // The user passes if any profile, main or extra, is Admin or
                // NORVATEC_Financial_Controller.
                if (userProfiles.All(u => u != "Admin" && u != "NORVATEC_Financial_Controller"))
                    throw new GeneralException("El usuario no tiene permiso para la acción solicitada");

                stored.ClientInvoice.Status = InvoiceStatusEnum.Canceled;

                // Only the calendar day is kept; the time of day is dropped.
                stored.CanceledDate = request.Invoice.CanceledDate.Date;


                // A blank or whitespace document keeps the previous document and file path; the
                // path is only copied together with a document.
                if(!string.IsNullOrWhiteSpace(request.Invoice.CanceledDocument))
                {
                    stored.CanceledDocument = request.Invoice.CanceledDocument;
                    stored.CanceledDocumentFilePath = request.Invoice.CanceledDocumentFilePath;
                }
            

                _repository.Update(stored);
                await _unitOfWork.SaveChangesAsync();

                // Publishing comes after the save, so a failed save means no event is raised.
                await _mediator.Publish(new ClientInvoiceSetCanceledEvent(stored, user.Employee.FullName), cancellationToken);

            }
            catch (Exception ex)
            {
                // The original message is passed on as the second argument, and the original
                // exception object is not attached.
                throw new GeneralException("Error al registrar la cancelación de la factura", ex.Message);
            }

        }
    }
}
