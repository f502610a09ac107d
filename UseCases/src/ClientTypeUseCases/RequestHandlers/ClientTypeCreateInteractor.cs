using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Enums;
using MediatR;
using UseCases.ClientTypeUseCases.Requests;
using UseCases.ClientTypeUseCases.Notifications;

namespace UseCases.ClientTypeUseCases.RequestHandlers;

/// <summary>
/// Represents an interactor that handles client type create requests.
/// </summary>
public class ClientTypeCreateInteractor : AsyncRequestHandler<ClientTypeCreateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    /// <summary>
    /// Initializes a new instance of the <see cref="ClientTypeCreateInteractor"/> class.
    /// </summary>
    /// <param name="repository">The repository to use for creating client types and querying users.</param>
    /// <param name="unitOfWork">The unit of work to use for saving changes.</param>
    /// <param name="mediator">The mediator used to publish the created event.</param>
    public ClientTypeCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    /// <summary>
    /// Creates a new client type.
    /// </summary>
    /// <param name="request">The request containing the client type information.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    protected override async Task Handle(ClientTypeCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Obtener el usuario autenticado (User -> Employee)
            var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee)
            );
            // A removed user, or an id matching no user, stops the request before anything is
            // created or saved.
            if (loggedUser == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // Crear la entidad
            var clientType = new ClientType
            {
                Description = request.ClientType.Description.Trim(),
                Status = GeneralStatusEnum.Active
            };

            // Guardar
            await _repository.Create(clientType);
            // Changes reach the store only here; the event below is published after the save, so
            // handlers see a persisted entry with its id set.
            await _unitOfWork.SaveChangesAsync();

            // Publicar evento
            await _mediator.Publish(new Notifications.ClientTypeCreateEvent(clientType, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // This wraps the user check's own GeneralException too, so callers see only the
            // generic message with the specific one as detail. If publishing fails, the entry has
            // already been saved.
            throw new GeneralException("Error al crear un nuevo registro", ex.Message);
        }
    }
}
