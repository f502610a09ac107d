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
/// Represents an interactor that handles client type delete requests.
/// </summary>
public class ClientTypeDeleteInteractor : AsyncRequestHandler<ClientTypeDeleteInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    /// <summary>
    /// Initializes a new instance of the <see cref="ClientTypeDeleteInteractor"/> class.
    /// </summary>
    /// <param name="repository">The repository to use for deleting client types and querying users.</param>
    /// <param name="unitOfWork">The unit of work to use for saving changes.</param>
    /// <param name="mediator">The mediator used to publish the deleted event.</param>
    public ClientTypeDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    /// <summary>
    /// Deletes a client type.
    /// </summary>
    /// <param name="request">The request containing the client type information.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    protected override async Task Handle(ClientTypeDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // An entry that is already Removed counts as missing, so deleting twice fails the
            // second time instead of publishing a second event.
            var clientType = await _repository.SingleOrDefault<ClientType>(t => t.Id == request.ClientTypeId && t.Status != GeneralStatusEnum.Deleted);
            if (clientType == null)
            {
                throw new GeneralException("El registro no existe");
            }

            // Obtener el usuario autenticado (User -> Employee)
            var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee)
            );
            // The user is checked after the entry, so a missing entry is reported first when both
            // are invalid.
            if (loggedUser == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // This is a soft delete: the row stays and only its status changes, which hides it
            // from every read here.
            clientType.Status = GeneralStatusEnum.Deleted;
            _repository.Update(clientType);
            // Publishing comes after the save, so a failing event handler cannot undo the delete.
            await _unitOfWork.SaveChangesAsync();
            await _mediator.Publish(new Notifications.ClientTypeDeletedEvent(clientType, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // All errors, including "El registro no existe", come out under this generic message
            // with the original text as detail.
            throw new GeneralException("Error al eliminar el registro", ex.Message);
        }
    }
}
