/*
 * Soft-deletes a currency type on behalf of a logged-in user. The row is marked Deleted rather
 * than removed, and a history row records the deletion. Both changes are saved together, and a
 * CurrencyTypeDeleteEvent is published afterwards. The user and the target must both exist and
 * must not already be deleted.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.CurrencyTypeUseCases.Notifications;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.RequestHandlers;

public class CurrencyTypeDeleteInteractor : AsyncRequestHandler<CurrencyTypeDeleteInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public CurrencyTypeDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(CurrencyTypeDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var loggedUser = await _repository.SingleOrDefault<User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee)
            );
            if (loggedUser == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // Already-deleted rows are excluded, so deleting the same id a second time fails with
            // the invalid-record error.
            var currencyType = await _repository.SingleOrDefault<CurrencyType>(
                t => t.Id == request.CurrencyTypeId 
                     && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted
                );
            if (currencyType == null)
            {
                throw new GeneralException("El registro no es válido");
            }

            // Caso especial
            if (currencyType.Id is 1 or 2)
            {
                throw new GeneralException("No está permitido eliminar esta moneda");
            }

            // Setting the status and calling Update only stages the change; nothing is written
            // until SaveChangesAsync, which persists it together with the history row.
            currencyType.Status = GeneralStatusEnum.Deleted;
            _repository.Update(currencyType);

            var history = new CurrencyTypeHistory()
            {
                Description = currencyType.Description.Trim(),
                ShortDescription = currencyType.ShortDescription.ToUpper(),
                UsdExchange = currencyType.UsdExchange,
                LastUpdate = DateTime.Now,
                Status = GeneralStatusEnum.Deleted,
                Action = "Eliminado por " + loggedUser.Employee.FullName
            };
            await _repository.Create(history);

            await _unitOfWork.SaveChangesAsync();

            await _mediator.Publish(new CurrencyTypeDeleteEvent(currencyType, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception e)
        {
            throw new GeneralException("Error al eliminar el registro", e.Message);
        }
    }
}
