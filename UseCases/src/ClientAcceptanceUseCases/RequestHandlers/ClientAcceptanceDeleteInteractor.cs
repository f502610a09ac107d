/*
 * Soft-deletes a client acceptance record. It looks up the record and the logged-in user, each
 * lookup ignoring rows already marked Deleted. It then sets the record's status to Deleted instead
 * of removing the row, saves through the unit of work and publishes a deletion event with the
 * user's employee name. Because the lookup excludes Deleted rows, deleting the same id twice fails
 * on the second call with the not-found error.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientAcceptanceUseCases.Notifications;
using UseCases.ClientAcceptanceUseCases.Requests;

namespace UseCases.ClientAcceptanceUseCases.RequestHandlers;

public class ClientAcceptanceDeleteInteractor : AsyncRequestHandler<ClientAcceptanceDeleteInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;
    public ClientAcceptanceDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }
    protected override async Task Handle(ClientAcceptanceDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var clientAcceptance = await _repository.SingleOrDefault<ClientAcceptanceBy>(t => t.Id == request.ClientAcceptanceId && t.Status != GeneralStatusEnum.Deleted);
            if (clientAcceptance is null)
            {
                throw new GeneralException("El registro no existe");
            }
            
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x=>x.Employee));
            if (loggedUser is null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // Marking the status rather than removing the row keeps the data, and the list and
            // select-by-id handlers filter it out by that status.
            clientAcceptance.Status = GeneralStatusEnum.Deleted;
            _repository.Update(clientAcceptance);    
            await _unitOfWork.SaveChangesAsync();
            // Publishing after SaveChangesAsync means a failed save raises before any deletion
            // event is sent. Only this call receives the cancellation token.
            await _mediator.Publish(new ClientAcceptanceDeleteEvent(clientAcceptance, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al eliminar el registro de medio de aceptación", ex.Message);
        }
    }
}
