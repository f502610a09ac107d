/*
 * Changes a currency type's description and short description, checking each new value for
 * uniqueness and copying it to the currency's history records. The user is validated first, and
 * the employee's name goes into the published update event. Values are compared trimmed and
 * case-insensitively, so a request that differs only in case or surrounding spaces changes
 * nothing. Changes are saved together before the event is published, and all errors are rethrown
 * as GeneralException.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.CurrencyTypeUseCases.Notifications;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.RequestHandlers;
public class CurrencyTypeUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, 
    IMediator mediator) :
    AsyncRequestHandler<CurrencyTypeUpdateInputPort>
{
    protected override async Task Handle(CurrencyTypeUpdateInputPort request, CancellationToken cancellationToken)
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

            var currencyType = await repository.SingleOrDefault<CurrencyType>(
                t => t.Id == request.UpdateData.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

            if (currencyType is null)
            {
                throw new BELROREN.Domain.Exceptions.GeneralException("El registro no es válido");
            }

            // Currencies with Id 1 or 2 may have neither name changed, and the request is refused
            // before anything is modified.
            if ((currencyType.Description.ToLower() != request.UpdateData.Description.ToLower().Trim() ||
                currencyType.ShortDescription.ToLower() != request.UpdateData.ShortDescription.ToLower().Trim() ) && 
                currencyType.Id is 1 or 2)
            {
                throw new BELROREN.Domain.Exceptions.GeneralException("No está permitido modificar la descripción de esta moneda");
            }

            // Loaded using the short description as it was before any change, with no status
            // filter, so deleted history records are renamed too.
            var historyList = await repository.Search<CurrencyTypeHistory>(x => x.ShortDescription.ToLower() == currencyType.ShortDescription.ToLower());
            
            if (currencyType.Description.ToLower() != request.UpdateData.Description.ToLower().Trim())
            {
                // The uniqueness check ignores deleted currencies. The currency itself cannot
                // match, because its description differs from the new one.
                if ((await repository.Search<CurrencyType>(p => p.Description.ToLower() == request.UpdateData.Description.ToLower().Trim() &&
                    p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted)).Any())
                {
                    throw new BELROREN.Domain.Exceptions.GeneralException("Existe un registro con la misma descripción");
                }

                currencyType.Description = request.UpdateData.Description.Trim();

                historyList.ForEach(x => x.Description = currencyType.Description);

                repository.Update<CurrencyTypeHistory>(historyList);
            }

            if (currencyType.ShortDescription.ToLower() != request.UpdateData.ShortDescription.ToLower().Trim())
            {
                if ((await repository.Search<CurrencyType>(p => p.ShortDescription.ToLower() == request.UpdateData.ShortDescription.ToLower().Trim() &&
                    p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted)).Any())
                {
                    throw new BELROREN.Domain.Exceptions.GeneralException("Existe un registro con la misma descripción corta");
                }

                // The short description is stored upper-cased, so a request of " usd " becomes
                // "USD".
                currencyType.ShortDescription = request.UpdateData.ShortDescription.Trim().ToUpper();

                historyList.ForEach(x => x.ShortDescription = currencyType.ShortDescription);
            }

            await unitOfWork.SaveChangesAsync();

            await mediator.Publish(new CurrencyTypeUpdateEvent(currencyType, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception e)
        {
            throw new BELROREN.Domain.Exceptions.GeneralException("Error al actualizar el registro", e.Message);
        }
    }
}
