/*
 * Maps currency history records into the advanced list item type, newest first, and adds each
 * record's action. Content stays null until Handle runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.CurrencyType;

namespace Presenters.CurrencyTypePresenters
{
    public class CurrencyTypeHistoryListPresenter : IPresenter<IEnumerable<CurrencyTypeHistory>, List<CurrencyTypeAdvancedListItem>>, IOutputPort<IEnumerable<CurrencyTypeHistory>>

    {
        public void Handle(IEnumerable<CurrencyTypeHistory> response)
        {
            // Ordering on the DateTime before Select keeps the list chronological, which sorting
            // the formatted date text would not. Rates are inverted, so 4 becomes 0.25.
            Content = response.OrderByDescending(x => x.LastUpdate).Select(p => new CurrencyTypeAdvancedListItem
            {
                Id = p.Id, Description = p.Description.ToUpper(), ShortDescription = p.ShortDescription.ToUpper(),
                UsdExchange = 1M/ p.UsdExchange,
                LastUpdate = p.LastUpdate.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper(), Action = p.Action
            }).ToList();
        }

        public List<CurrencyTypeAdvancedListItem> Content { get; private set; }
    }
}
