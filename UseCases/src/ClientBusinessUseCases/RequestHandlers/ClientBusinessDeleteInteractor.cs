/*
 * Soft-deletes a client business: it loads the record and the acting user with their employee,
 * marks the record Deleted, saves, then publishes a notification carrying the employee's full
 * name. Any failure, including the two not-found checks, is rethrown as one GeneralException with
 * the inner message as its second argument.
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

public class
    ClientBusinessDeleteInteractor : AsyncRequestHandler<ClientBusinessDeleteInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;
    public ClientBusinessDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;

    }

    protected override async Task Handle(ClientBusinessDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The lookup is by id alone with no status filter, so a record already marked Deleted
            // is found, saved again and announced again.
            var clientBusiness = await _repository.SingleOrDefault<ClientBusiness>(cb => cb.Id == request.ClientBusinessId);
            if (clientBusiness is null)
            {
                throw new GeneralException("El registro no existe");
            }
            // Users whose status is Deleted count as missing; the Employee include supplies the
            // full name passed to the event.
            var loggedUser = await _repository.SingleOrDefault<User>
            (
                p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee));

            if (loggedUser is null)
            {
                throw new GeneralException("El usuario registrado no existe");
            }
            // The row stays in place and only its status changes.
            clientBusiness.EntityStatus = BELROREN.Domain.Enums.ClientStatusEnum.Deleted;
            _repository.Update(clientBusiness);
            await _unitOfWork.SaveChangesAsync();
            // Publishing after the save means subscribers only hear of a deletion that was
            // committed.
            await _mediator.Publish(new ClientBusinessDeleteEvent(clientBusiness, loggedUser.Employee.FullName), cancellationToken);

        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al eliminar la razón social", ex.Message);
        }
    }
}
