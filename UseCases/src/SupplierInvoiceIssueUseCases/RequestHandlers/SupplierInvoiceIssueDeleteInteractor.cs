/*
 * Removes a supplier invoice issue after confirming that both the issue and a logged-in,
 * non-deleted user exist. It commits the removal through the unit of work and then publishes a
 * deletion event naming the user's employee. Every exception, including the not-found ones raised
 * here, is wrapped again into a single GeneralException with the original message attached.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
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
    public class SupplierInvoiceIssueDeleteInteractor : AsyncRequestHandler<SupplierInvoiceIssueDeleteInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;
        public SupplierInvoiceIssueDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(SupplierInvoiceIssueDeleteInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The parent SupplierInvoice is included so the issue object passed to the
                // deletion event still references its invoice after removal.
                SupplierInvoiceIssue invoiceIssue = await _repository.SingleOrDefault<SupplierInvoiceIssue>(
                    specification: p => p.Id == request.SupplierInvoiceIssueId,
                    new IncludeSpecificationBase<SupplierInvoiceIssue>(x => x.SupplierInvoice));
                if (invoiceIssue == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // A user with Deleted status counts as missing. Employee is included because its
                // FullName identifies who deleted the issue in the published event.
                var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(
                    specification: p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(x => x.Employee));
                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario registrado no existe");
                }

                // Delete is not awaited; the removal is committed by SaveChangesAsync on the next
                // line, and the event below is published only if that save succeeds.
                _repository.Delete(invoiceIssue);
                await _unitOfWork.SaveChangesAsync();


                await _mediator.Publish(new SupplierInvoiceIssueDeleteEvent(invoiceIssue, loggedUser.Employee.FullName), cancellationToken);

            }
            catch (Exception e)
            {
                throw new GeneralException("Error al eliminar el registro", e.Message);
            }
        }

    }
}
