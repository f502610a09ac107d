/*
 * Reactivates an inactive client. It loads the client (ignoring deleted ones) and the acting user
 * with their Employee. When the status is Inactive, it switches it to Active, saves through the
 * unit of work and publishes a ClientSetActiveEvent with the employee's full name.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ClientUseCases.Notifications;
using UseCases.ClientUseCases.Requests;

namespace UseCases.ClientUseCases.RequestHandlers {
    using BELROREN.Domain.POCOEntities.Client;

    public class ClientSetActiveInteractor : AsyncRequestHandler<ClientSetActiveInputPort> {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;


        public ClientSetActiveInteractor(
            ITelnelorRepository repository,
            IUnitOfWork unitOfWork,
            IMediator mediator) {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }


        protected override async Task Handle(ClientSetActiveInputPort request, CancellationToken cancellationToken) {
            try {
                var client = await _repository.SingleOrDefault<Client>(t => t.Id == request.ClientId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                if (client == null) {
                    throw new GeneralException("El registro no existe");
                }

                // The user is fetched and checked even when no change follows, so an unknown
                // LoggedUserId also fails the request for a client that is already active.
                var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new BELROREN.Domain.Specifications.IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(x => x.Employee));
                if (loggedUser == null) {
                    throw new GeneralException("El usuario registrado no existe");
                }

                // Only Inactive moves to Active. A client that is already Active, or has any other
                // non-deleted status, is left as is, with no save and no event, so repeating the
                // request has no effect.
                if (client.Status == GeneralStatusEnum.Inactive) {
                    client.Status = GeneralStatusEnum.Active;
                    _repository.Update(client);
                    await _unitOfWork.SaveChangesAsync();

                    await _mediator.Publish(new ClientSetActiveEvent(client, loggedUser.Employee.FullName), cancellationToken);
                }
            } catch (Exception ex) {
                // Any exception, including the not-found ones above, comes out as this
                // GeneralException with the original message as its second argument.
                throw new GeneralException("Error al activar el cliente", ex.Message);
            }
        }
    }
}
