/*
 * Renames a client and updates its PreviouslyWithCW flag, refusing a new name that another
 * non-deleted client already uses. After saving, it publishes a ClientUpdateEvent with the acting
 * employee's full name.
 */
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

    public class ClientUpdateInteractor : AsyncRequestHandler<ClientUpdateInputPort> {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;


        public ClientUpdateInteractor(
            ITelnelorRepository repository,
            IUnitOfWork unitOfWork,
            IMediator mediator) {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientUpdateInputPort request, CancellationToken cancellationToken) {
            try {
                var client = await _repository.SingleOrDefault<Client>(t => t.Id == request.Client.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                if (client == null) {
                    throw new GeneralException("El registro no existe");
                }
                // The uniqueness check runs only when the name changes beyond letter case and
                // surrounding spaces. For example, stored "Acme" and requested " acme " both lower
                // to "acme", so no check runs, yet the stored name still becomes "acme".
                if (client.Name.ToLower() != request.Client.Name.ToLower().Trim()) {
                    var newName = request.Client.Name.Trim();
                    // The lookup compares against the trimmed name as typed. Deleted clients do
                    // not block reuse of their name.
                    if (await _repository.Any<Client>(p => p.Name == newName && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted)) {
                        throw new GeneralException("Existe un cliente con el nombre especificado");
                    }
                }

                // The acting user is checked after the name, so a duplicate name is reported even
                // when the user is also unknown.
                var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new BELROREN.Domain.Specifications.IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(x => x.Employee));
                if (loggedUser == null) {
                    throw new GeneralException("El usuario registrado no existe");
                }

                client.Name = request.Client.Name.Trim();
                client.PreviouslyWithCW = request.Client.PreviouslyWithCW;

                await _unitOfWork.SaveChangesAsync();
                
                await _mediator.Publish(new ClientUpdateEvent(client, loggedUser.Employee.FullName), cancellationToken);
            } catch (Exception ex) {
                // Every exception, including the duplicate-name one, is rewrapped with this
                // message, with the specific reason as the second argument.
                throw new GeneralException("Error al actualizar el cliente", ex.Message);
            }
        }
    }
}
