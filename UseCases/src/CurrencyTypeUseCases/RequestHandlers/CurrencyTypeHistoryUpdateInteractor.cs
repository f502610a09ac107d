/*
 * Edits the date and rate of one currency history record, then keeps the currency's own rate and
 * date in line with its newest history entry. The user, the record and the currency are validated
 * first, and the edited record may not move onto a day another record already holds. The record
 * and, when changed, the currency are saved in one SaveChangesAsync call. A history update event
 * follows, then a currency update event only if the currency changed.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.CurrencyTypeUseCases.Notifications;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.RequestHandlers;
public class CurrencyTypeHistoryUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, 
    IMediator mediator) :
    AsyncRequestHandler<CurrencyTypeHistoryUpdateInputPort>
{
    protected override async Task Handle(CurrencyTypeHistoryUpdateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var loggedUser =
                await repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, 
                new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(p => p.Employee));

            if (loggedUser is null)
            {
                throw new BELROREN.Domain.Exceptions.GeneralException("El usuario autenticado no es válido");
            }

            var currencyTypeHist = await repository.SingleOrDefault<CurrencyTypeHistory>(
                t => t.Id == request.UpdateData.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

            if (currencyTypeHist is null)
            {
                throw new BELROREN.Domain.Exceptions.GeneralException("El registro no es válido");
            }

            var currencyType = await repository.SingleOrDefault<CurrencyType>(
                t => t.Id == request.UpdateData.CurrencyTypeId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

            if (currencyType is null)
            {
                throw new BELROREN.Domain.Exceptions.GeneralException("El tipo de moneda no es válido");
            }

            // Sibling records are found through the currency named in the request, by
            // case-insensitive short description, leaving out the record being edited.
            var historyList = await repository.SearchNoTracking<CurrencyTypeHistory>(
                x => x.Id != currencyTypeHist.Id && 
                x.ShortDescription.ToLower() == currencyType.ShortDescription.ToLower() &&
                x.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

            // The collision check runs only when the day changes, so keeping a record on its own
            // day never conflicts. Only the date part is compared, so times within a day are
            // ignored.
            if (request.UpdateData.LastUpdated.Date != currencyTypeHist.LastUpdate.Date &&
                historyList.FirstOrDefault(x => x.LastUpdate.Date == request.UpdateData.LastUpdated.Date) is not null)
            {
                throw new BELROREN.Domain.Exceptions.GeneralException("Existe un registro para la fecha especificada");
            }

            currencyTypeHist.LastUpdate = request.UpdateData.LastUpdated;
            currencyTypeHist.UsdExchange = request.UpdateData.UsdExchange;
            // Action records who made the change, using the employee loaded with the user.
            currencyTypeHist.Action = "Actualizado por " +  loggedUser.Employee.FullName;

            repository.Update(currencyTypeHist);

            bool isCurrentUpdated = false;

            // Null when the edited record is the currency's only non-deleted history entry.
            var currentHistory = historyList.MaxBy(x => x.LastUpdate);

            // The strict comparison lets the edited record win a tie. Example: siblings dated the
            // 1st and 5th, with the edited record moved to the 5th, makes the edited record
            // current.
            var currentCurrencyTypeHistory = currentHistory is not null && currentHistory.LastUpdate.Date > currencyTypeHist.LastUpdate.Date ? currentHistory : 
                currencyTypeHist;

            // Days and rates are compared: a changed rate on the currency's current day is
            // copied as well.
            if (currentCurrencyTypeHistory.LastUpdate.Date != currencyType.LastUpdate.Date ||
                currentCurrencyTypeHistory.UsdExchange != currencyType.UsdExchange)
            {
                currencyType.UsdExchange = currentCurrencyTypeHistory.UsdExchange;
                currencyType.LastUpdate = currentCurrencyTypeHistory.LastUpdate;
                isCurrentUpdated = true;

                repository.Update(currencyType);
            }
           
            await unitOfWork.SaveChangesAsync();

            await mediator.Publish(new CurrencyTypeHistoryUpdateEvent(currencyTypeHist, loggedUser.Employee.FullName), cancellationToken);

            // Sent after the save and the history event, and only when the currency's rate or date
            // was overwritten.
            if (isCurrentUpdated)
            {
                await mediator.Publish(new CurrencyTypeUpdateEvent(currencyType, loggedUser.Employee.FullName), cancellationToken);
            }
        }
        catch (Exception e)
        {
            throw new BELROREN.Domain.Exceptions.GeneralException("Error al actualizar un histórico de tipo de moneda", e.Message);
        }
    }
}
