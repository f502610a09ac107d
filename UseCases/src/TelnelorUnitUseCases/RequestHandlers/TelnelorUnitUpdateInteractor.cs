/*
 * Updates the names of an existing unit. It fetches the unit if not deleted, verifies the logged
 * user, overwrites the name fields from the request, saves through the unit of work, and publishes
 * an update notification for the log handler. Publishing follows the save, so only persisted
 * changes are logged.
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

public class TelnelorUnitUpdateInteractor : AsyncRequestHandler<TelnelorUnitUpdateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public TelnelorUnitUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(TelnelorUnitUpdateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The id comes from the request's entity itself, not from a separate field, and a
            // deleted unit cannot be updated.
            TelnelorUnit? scheme = await _repository.SingleOrDefault<TelnelorUnit>(t => t.Id == request.TelnelorUnit.Id && t.Status != GeneralStatusEnum.Deleted);

            if (scheme is null)
            {
                throw new GeneralException("El registro no existe");
            }

            User? loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted
           , new IncludeSpecificationBase<User>(x => x.Employee));

            if (loggedUser == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // Only these three fields change and Status is left as it was. Unlike create,
            // SimpleViewName uses ?., so a null value clears the stored name instead of throwing;
            // only a null Description throws here.
            scheme.CommercialName = request.TelnelorUnit.Description.Trim();
            scheme.ShortName = request.TelnelorUnit.ShortName?.Trim();
            scheme.SimpleViewName = request.TelnelorUnit.SimpleViewName?.Trim();

            _repository.Update(scheme);
            await _unitOfWork.SaveChangesAsync();
            // The author is the loaded employee's full name, which is why Employee is included in
            // the user query above.
            await _mediator.Publish(new TelnelorUnitUpdateEvent(scheme, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // Any failure is rewrapped with the update message and the inner message as the second
            // argument.
            throw new GeneralException("Error al actualizar el registro", ex.Message);
        }
    }
}
