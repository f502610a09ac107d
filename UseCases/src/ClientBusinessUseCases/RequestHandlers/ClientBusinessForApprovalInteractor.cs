/*
 * Submits a client business for approval: the record is loaded with its documents and the acting
 * user with their employee, and a record with no documents is refused. A record in Draft, Rejected
 * or Active moves to Pending, is saved and triggers one notification. A second notification
 * carrying the full user is then published whenever the checks pass, whether or not the status
 * changed. Every failure is rethrown wrapped in a GeneralException with the inner message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientBusinessUseCases.Notifications;
using UseCases.ClientBusinessUseCases.Requests;

namespace UseCases.ClientBusinessUseCases.RequestHandlers;

public class ClientBusinessForApprovalInteractor : AsyncRequestHandler<ClientBusinessForApprovalInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ClientBusinessForApprovalInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _mediator = mediator;
        _unitOfWork = unitOfWork;
    }

    protected override async Task Handle(ClientBusinessForApprovalInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Documents must be included here, since the emptiness check below reads that
            // collection.
            var clientBusiness = await _repository.SingleOrDefault<ClientBusiness>(cb => cb.Id == request.ClientBusinessId, new IncludeSpecificationBase<ClientBusiness>(x => x.Documents));
            if (clientBusiness is null)
            {
                throw new GeneralException("El registro no existe");
            }
            var loggedUser = await _repository.SingleOrDefault<User>
              (
                  p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                  new IncludeSpecificationBase<User>(x => x.Employee));

            if (loggedUser is null)
            {
                throw new GeneralException("El usuario registrado no existe");
            }
            if (!clientBusiness.Documents.Any())
            {
                throw new GeneralException("No ha definido documento a la razón social");
            }
            // For example a record already Pending skips this block: nothing is saved and only the
            // second notification below goes out.
            if (clientBusiness.EntityStatus is
                BELROREN.Domain.Enums.ClientStatusEnum.Draft or
                BELROREN.Domain.Enums.ClientStatusEnum.Rejected or
                BELROREN.Domain.Enums.ClientStatusEnum.Active)
            {
                clientBusiness.EntityStatus = BELROREN.Domain.Enums.ClientStatusEnum.Pending;
                _repository.Update(clientBusiness);
                await _unitOfWork.SaveChangesAsync();
                // The save comes first so this notification reports a committed status.
                await _mediator.Publish(new ClientBusinessAfterForApprovalEvent(clientBusiness, loggedUser.Employee.FullName), cancellationToken);
            }
            // This event receives the whole User rather than just the employee's name.
            await _mediator.Publish(new ClientBusinessForApprovalEvent(clientBusiness, loggedUser), cancellationToken);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al actualizar la razón social del cliente", ex.Message);
        }
    }
}
