/*
 * Deletes one observation of a client invoice request. It loads the observation with its invoice
 * and checks that the acting user exists and is not deleted. It then removes the entity, saves,
 * and publishes ClientInvoiceIssueDeleteEvent with the deleted entity and the employee's full
 * name. A missing observation or user stops the handler before anything is removed, and all errors
 * are rewrapped as GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceIssueUseCases.Notifications;
using UseCases.ClientInvoiceIssueUseCases.Requests;

namespace UseCases.ClientInvoiceIssueUseCases.RequestHandlers;

/// <summary>
/// Removes an observation of a client invoice request.
/// </summary>
public class ClientInvoiceIssueDeleteInteractor : AsyncRequestHandler<ClientInvoiceIssueDeleteInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ClientInvoiceIssueDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(ClientInvoiceIssueDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The invoice is loaded because the log entry names its client.
            var clientInvoiceIssue = await _repository.SingleOrDefault<ClientInvoiceIssue>(p => p.Id == request.ClientInvoiceIssueId, new IncludeSpecificationBase<ClientInvoiceIssue>(x => x.ClientInvoice));
            if (clientInvoiceIssue is null)
            {
                throw new GeneralException("El registro no existe");
            }

            // Checked after the observation lookup, so an unknown observation is reported first
            // even when the user is also invalid.
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));
            if (loggedUser is null)
            {
                throw new GeneralException("El usuario registrado no existe");
            }

            // Delete is not awaited; only SaveChangesAsync is awaited before the event is
            // published with the same entity instance, which still holds its loaded ClientInvoice.
            _repository.Delete(clientInvoiceIssue);
            await _unitOfWork.SaveChangesAsync();
            await _mediator.Publish(new ClientInvoiceIssueDeleteEvent(clientInvoiceIssue, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al eliminar la observación de la solicitud de factura", ex.Message);
        }
    }
}
