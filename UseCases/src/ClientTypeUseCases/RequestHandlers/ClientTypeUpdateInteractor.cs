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
/// Represents an interactor that handles client type update requests.
/// </summary>
public class ClientTypeUpdateInteractor : AsyncRequestHandler<ClientTypeUpdateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    /// <summary>
    /// Initializes a new instance of the <see cref="ClientTypeUpdateInteractor"/> class.
    /// </summary>
    /// <param name="repository">The repository to use for updating client types and querying users.</param>
    /// <param name="unitOfWork">The unit of work to use for saving changes.</param>
    /// <param name="mediator">The mediator used to publish the updated event.</param>
    public ClientTypeUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    /// <summary>
    /// Updates an existing client type.
    /// </summary>
    /// <param name="request">The request containing the client type information.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    protected override async Task Handle(ClientTypeUpdateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Removed entries cannot be renamed; they count as missing.
            var clientType = await _repository.SingleOrDefault<ClientType>(t => t.Id == request.ClientType.Id && t.Status != GeneralStatusEnum.Deleted);
            if (clientType == null)
            {
                throw new GeneralException("El registro no existe");
            }

            // Obtener el usuario autenticado (User -> Employee)
            var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee)
            );
            // Without a valid user nothing is changed, since the description is assigned only
            // after this check.
            if (loggedUser == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // Only the description changes; the status is left as it was, so an inactive entry
            // stays inactive.
            clientType.Description = request.ClientType.Description.Trim();
            _repository.Update(clientType);
            // The event below follows the save, so handlers see the new description already
            // stored.
            await _unitOfWork.SaveChangesAsync();
            await _mediator.Publish(new Notifications.ClientTypeUpdatedEvent(clientType, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // Both validation errors above come out under this message, with their own text as
            // detail.
            throw new GeneralException("Error al actualizar el el registro", ex.Message);
        }
    }
}
