/*
 * A second handler for the currency type update notification: when the updated record has Id 1,
 * its UsdExchange value is copied into MxnToUsdExchange on every currency type the repository
 * returns, and the changes are saved together through the unit of work.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.CurrencyTypeUseCases.Notifications;

namespace UseCases.CurrencyTypeUseCases.NotificationHandlers;

public class CurrencyTypeUpdateSyncEventHandler : INotificationHandler<CurrencyTypeUpdateEvent>
{
  private readonly ITelnelorRepository _repository;
  private readonly IUnitOfWork _unitOfWork;
  public CurrencyTypeUpdateSyncEventHandler(
    ITelnelorRepository repository,
    IUnitOfWork unitOfWork)
  {
    _repository = repository;
    _unitOfWork = unitOfWork;
  }

  public async Task Handle(CurrencyTypeUpdateEvent notification,
      CancellationToken cancellationToken)
  {

    // Updates to any other id leave all records untouched and save nothing.
    if (notification.CurrencyType.Id == 1)
    {
      var list = await _repository.GetAll<CurrencyType>();
      foreach (var item in list)
      {
        item.MxnToUsdExchange = notification.CurrencyType.UsdExchange;
        _repository.Update(item);
      }
      // A single save after the loop writes every item's update in one call; with an empty list
      // the loop is skipped and the save has no changes to write.
      await _unitOfWork.SaveChangesAsync();
    }
  }
}
