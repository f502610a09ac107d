/*
 * Maps currency types to list items carrying uppercased description and short description plus the
 * USD exchange rate, keeping the source order since nothing sorts them.
 */
using System.Text.Json;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.CurrencyType;

namespace Presenters.CurrencyTypePresenters;

public class CurrencyTypeSimpleListPresenter: IPresenter<IEnumerable<CurrencyType>, List<CurrencyTypeSimpleListItem>>{

    public List<CurrencyTypeSimpleListItem> Content { get; private set; }

    public void Handle(IEnumerable<CurrencyType> response){
        // UsdExchange passes through unchanged as UsdExchangeRate.
        Content = response.Select(
            t => new CurrencyTypeSimpleListItem{ Id = t.Id, Description = @t.Description?.ToUpper(), ShortDescription = @t.ShortDescription?.ToUpper(), UsdExchangeRate = t.UsdExchange}
        ).ToList();
    }
}
