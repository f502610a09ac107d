/*
 * Creates a client in response to a MediatR request. It rejects a name already used by a
 * non-deleted client, loads the logged-in user with its Employee, and saves the new active client.
 * It then publishes a ClientCreateEvent with the employee's full name and the saved client before
 * passing the client to the output port. Every failure, including the validation ones thrown
 * inside the try, comes out as a GeneralException with the generic creation message and the
 * original message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.Interfaces;
using MediatR;
using UseCases.ClientUseCases.Requests;
using UseCases.ClientUseCases.Notifications;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Specifications;

namespace UseCases.ClientUseCases.RequestHandlers
{
    public class ClientCreateInteractor : AsyncRequestHandler<ClientCreateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;
        public ClientCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                //validaciones
                string clientName = request.Client.Name?.Trim();
                // Only the incoming name is trimmed, so an input of " North " matches a stored
                // "North", but a stored name with spaces would not match.
                bool existsClient = await _repository.Any<Client>(p => p.Name == clientName && p.Status != GeneralStatusEnum.Deleted);

                if (existsClient)
                {
                    throw new GeneralException("Existe un cliente con el nombre especificado");
                }

                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>(x => x.Employee)) ?? throw new GeneralException("El usuario registrado no existe");

                var client = new Client()
                {
                    Name = request.Client.Name.Trim(),
                    Status = GeneralStatusEnum.Active,
                    PreviouslyWithCW = request.Client.PreviouslyWithCW
                };
                
                //creacion del cliente
                await _repository.Create(client);
                // The save runs before the publish, so event handlers only ever see a client that
                // has been persisted.
                await _unitOfWork.SaveChangesAsync();
                
                //creacion de evento de concreacion del cliente
                await _mediator.Publish(new ClientCreateEvent(loggedUser.Employee.FullName, client), cancellationToken);
                
                request.OutputPort.Handle(client);
            }
            catch (Exception e)
            {
                throw new GeneralException("Error al crear el cliente.", e.Message);
            }
        }
    }
}
