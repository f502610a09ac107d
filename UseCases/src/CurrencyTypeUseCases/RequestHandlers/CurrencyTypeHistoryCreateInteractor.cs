/*
 * Records a dated exchange rate for an existing currency type. It first checks the logged-in user
 * and the currency type. It refuses a second history entry for the same short description on the
 * same calendar day, then stores the new history row. The currency type's own rate moves forward
 * only when the new date is later than its current one. One save commits everything; a
 * history-created event is published next, followed by an update event only when the currency type
 * itself changed.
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

public class CurrencyTypeHistoryCreateInteractor : AsyncRequestHandler<CurrencyTypeHistoryCreateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public CurrencyTypeHistoryCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(CurrencyTypeHistoryCreateInputPort request, CancellationToken cancellationToken)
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

            var currencyType = await _repository.SingleOrDefault<CurrencyType>(
                t => t.Id == request.CreateData.CurrencyTypeId 
                     && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted
            );
            if (currencyType == null)
            {
                throw new GeneralException("El tipo de moneda no es válido");
            }

            // Only the date part is compared, so two entries at different times on the same day
            // collide. The currency is identified here by its short description, ignoring case,
            // not by its id.
            var exists = await _repository.FirstOrDefaultNoTracking<CurrencyTypeHistory>(
                x => x.ShortDescription.ToLower() == currencyType.ShortDescription.ToLower()
                     && x.LastUpdate.Date == request.CreateData.LastUpdated.Date
                );
            if (exists != null)
            {
                throw new GeneralException("Existe un registro para la fecha especificada");
            }

            // Storing
            var history = new CurrencyTypeHistory()
            {
                Description = currencyType.Description,
                ShortDescription = currencyType.ShortDescription,
                UsdExchange = request.CreateData.UsdExchange,
                LastUpdate = request.CreateData.LastUpdated,
                Action = "Creado por " + loggedUser.Employee.FullName
            };
            await _repository.Create(history);

            // Actualizar el registro sólo si la fecha es más reciente
            var isCurrentUpdated = false;
            // Dates are compared by day. If the current rate was last updated on day 5, an entry
            // for day 4, or for any time on day 5, is kept only in history, while an entry for day
            // 6 replaces the current rate.
            if (request.CreateData.LastUpdated.Date > currencyType.LastUpdate.Date)
            {
                currencyType.UsdExchange = request.CreateData.UsdExchange;
                currencyType.LastUpdate = request.CreateData.LastUpdated;
                isCurrentUpdated = true;
                _repository.Update(currencyType);
            }

            await _unitOfWork.SaveChangesAsync();

            await _mediator.Publish(new CurrencyTypeHistoryCreateEvent(history, loggedUser.Employee.FullName), cancellationToken);
            // Both events are published only after the save succeeds, and the update event always
            // follows the history event.
            if (isCurrentUpdated)
            {
                await _mediator.Publish(new CurrencyTypeUpdateEvent(currencyType, loggedUser.Employee.FullName), cancellationToken);
            }
        }
        catch (Exception e)
        {
            throw new GeneralException("Error al registrar un nuevo histórico de tipo de moneda", e.Message);
        }
    }
}
