/*
 * Records a new issue against an existing supplier invoice. The handler loads the invoice and the
 * logged-in user with their employee, then builds the issue with the employee's full name as its
 * registrant. It saves the issue through the unit of work and only then publishes a creation
 * event. Any failure along the way, including the validation throws, is raised again as one
 * GeneralException carrying the original message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using System;
using System.Threading;
using System.Threading.Tasks;
using UseCases.SupplierInvoiceIssueUseCases.Notifications;
using UseCases.SupplierInvoiceIssueUseCases.Requests;

namespace UseCases.SupplierInvoiceIssueUseCases.RequestHandlers
{
    public class SupplierInvoiceIssueCreateInteractor : AsyncRequestHandler<SupplierInvoiceIssueCreateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;
        public SupplierInvoiceIssueCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(SupplierInvoiceIssueCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                SupplierInvoice invoice = await _repository.SingleOrDefault<SupplierInvoice>(p => p.Id == request.SupplierInvoiceId);
                if (invoice == null)
                {
                    throw new GeneralException("La solicitud de pago a proveedor no es válida");
                }

                // Users whose status is Deleted are treated as absent. The Employee include is
                // needed because FullName is read from it both for the new issue and for the
                // event.
                User loggedUser = await _repository.SingleOrDefault<User>(
                    specification: p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>(x => x.Employee));
                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario registrado no es válido");
                }

                // Description comes from the nested request payload, while the invoice link and
                // the registrant are set from the entities loaded above.
                SupplierInvoiceIssue supplierInvoiceIssue = new()
                {
                    Description = request.SupplierInvoiceIssue.Description,
                    SupplierInvoice = invoice,
                    RegisteredBy = loggedUser.Employee.FullName
                };

                await _repository.Create(supplierInvoiceIssue);
                // Saving comes before the publish, so the event is raised only after the save
                // completes; if saving throws, the catch runs and no event is sent.
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new SupplierInvoiceIssueCreateEvent(supplierInvoiceIssue, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception e)
            {
                throw new GeneralException("Error al registrar una nueva observación", e.Message);
            }
        }

    }
}
