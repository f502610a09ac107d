/*
 * Reactivates a client business: it loads the record and the acting user with their employee, and
 * only a record in Inactive is switched to Active, saved and announced through a notification
 * naming the employee. Records in any other status, such as Pending or Deleted, pass through
 * without change or error. Every failure, including the two not-found checks, is rethrown as a
 * GeneralException carrying the inner message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientBusinessUseCases.Notifications;
using UseCases.ClientBusinessUseCases.Requests;

namespace UseCases.ClientBusinessUseCases.RequestHandlers
{
    public class ClientBusinessSetActiveInteractor : AsyncRequestHandler<ClientBusinessSetActiveInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;
        public ClientBusinessSetActiveInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }
        protected override async Task Handle(ClientBusinessSetActiveInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var client = await _repository.SingleOrDefault<ClientBusiness>(cb => cb.Id == request.ClientBusinessId);
                if (client is null)
                {
                    throw new GeneralException("El registro no existe");
                }
                // Users marked Deleted do not count; the Employee include supplies the name used
                // in the event.
                var loggedUser = await _repository.SingleOrDefault<User>
                 (
                     p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                     new IncludeSpecificationBase<User>(x => x.Employee));

                if (loggedUser is null)
                {
                    throw new GeneralException("El usuario registrado no existe");
                }
                // Example: a record in Deleted status is not restored by this handler, since only
                // Inactive qualifies.
                if (client.EntityStatus == ClientStatusEnum.Inactive)
                {
                    client.EntityStatus = ClientStatusEnum.Active;
                    _repository.Update(client);
                    // Saving before publishing means the event follows a committed change.
                    await _unitOfWork.SaveChangesAsync();
                    await _mediator.Publish(new ClientBusinessSetActiveEvent(client, loggedUser.Employee.FullName), cancellationToken);
                }
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al activar la razón social", ex.Message);
            }
        }
    }
}
