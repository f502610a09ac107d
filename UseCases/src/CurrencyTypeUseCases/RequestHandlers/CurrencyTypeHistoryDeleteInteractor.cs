/*
 * Soft-deletes one currency rate history record after checking that the requesting user exists and
 * that the record is not the one holding the currency's current rate. Records are matched to their
 * currency by short description, compared case-insensitively. The deletion is saved through the
 * unit of work before a delete event carrying the employee's full name is published. Any failure,
 * including the validation errors raised here, is rethrown as a GeneralException carrying the
 * inner message.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.CurrencyTypeUseCases.Notifications;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.RequestHandlers;
public class CurrencyTypeHistoryDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork,
    IMediator mediator) :
    AsyncRequestHandler<CurrencyTypeHistoryDeleteInputPort>
{
    protected override async Task Handle(CurrencyTypeHistoryDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The Employee include is needed because the employee's full name is passed to the
            // published event.
            var loggedUser =
                await repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, 
                new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(p => p.Employee));

            if (loggedUser is null)
            {
                throw new BELROREN.Domain.Exceptions.GeneralException("El usuario autenticado no es válido");
            }

            var currencyTypeHistory = await repository.SingleOrDefault<CurrencyTypeHistory>(
                t => t.Id == request.CurrencyTypeHistoryId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

            if (currencyTypeHistory is null)
            {
                throw new BELROREN.Domain.Exceptions.GeneralException("El registro no es válido");
            }


            // Other non-deleted records of the same currency, excluding the one being deleted;
            // they are read without tracking because they are only inspected.
            var historyList = await repository.SearchNoTracking<CurrencyTypeHistory>(
                x => x.Id != currencyTypeHistory.Id && 
                x.ShortDescription.ToLower() == currencyTypeHistory.ShortDescription.ToLower() &&
                x.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

            // At least one other record must remain, so a currency's only history entry cannot be
            // deleted.
            if (historyList is null || !historyList.Any())
            {
                throw new Exception("No se puede eliminar el último registro");
            }

            var currencyType = await repository.SingleOrDefaultNoTracking<CurrencyType>(
                x => x.ShortDescription.ToLower() == currencyTypeHistory.ShortDescription.ToLower() &&
                x.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

            // Newest remaining record by LastUpdate; the non-empty check above means one is always
            // found.
            var currentHistory = historyList.MaxBy(x => x.LastUpdate);

            // Example: a currency rate of 3.75 against a newest remaining record of 3.70 is a
            // mismatch, so the deletion is refused.
            if (currencyType.UsdExchange != currentHistory!.UsdExchange)
            {
                throw new BELROREN.Domain.Exceptions.GeneralException("No puede eliminar el registro del tipo de cambio actual");
            }

            // Deletion only changes the status, and the Deleted checks in these handlers then
            // leave the row out.
            currencyTypeHistory.Status = BELROREN.Domain.Enums.GeneralStatusEnum.Deleted;

            repository.Update(currencyTypeHistory);

            // Saved before publishing so event handlers see the persisted state.
            await unitOfWork.SaveChangesAsync();

            await mediator.Publish(new CurrencyTypeHistoryDeleteEvent(currencyTypeHistory, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception e)
        {
            throw new BELROREN.Domain.Exceptions.GeneralException("Error al eliminar el registro", e.Message);
        }
    }
}
