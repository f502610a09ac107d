/*
 * Soft-deletes a unit. It fetches the unit if it is not already deleted, verifies the logged user,
 * sets Status to Deleted, updates and saves, then publishes a delete notification for the log
 * handler. The row stays in storage, but the by-id lookup and the list no longer return it.
 */
using UseCases.TelnelorUnitUseCases.Notifications;
using UseCases.TelnelorUnitUseCases.Requests;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;

namespace UseCases.TelnelorUnitUseCases.RequestHandlers;

public class TelnelorUnitDeleteInteractor : AsyncRequestHandler<TelnelorUnitDeleteInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public TelnelorUnitDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(TelnelorUnitDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // A unit already marked deleted is not found, so deleting it a second time fails with
            // "El registro no existe" wrapped by the catch.
            TelnelorUnit? scheme = await _repository.SingleOrDefault<TelnelorUnit>(t => t.Id == request.TelnelorUnitId && t.Status != GeneralStatusEnum.Deleted);

            if (scheme is null)
            {
                throw new GeneralException("El registro no existe");
            }

            // The user is checked only after the unit, so an unknown unit is reported first even
            // when the user is also invalid.
            User? loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted
            , new IncludeSpecificationBase<User>(x => x.Employee));

            if (loggedUser == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // Deletion is only this status change.
            scheme.Status = GeneralStatusEnum.Deleted;

            _repository.Update(scheme);
            await _unitOfWork.SaveChangesAsync();
            // The event carries the entity with its Deleted status, which the delete log handler
            // serializes as the payload.
            await _mediator.Publish(new TelnelorUnitDeleteEvent(scheme, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // Both not-found exceptions and save failures surface with the deletion message and
            // the inner message attached.
            throw new GeneralException("Error al eliminar el registro", ex.Message);
        }
    }
}
