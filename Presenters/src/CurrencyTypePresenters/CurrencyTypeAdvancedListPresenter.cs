/*
 * Maps currency types into list items for an advanced listing. Content stays null until Handle
 * runs, and each call replaces it.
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
    public class CurrencyTypeAdvancedListPresenter : IPresenter<IEnumerable<CurrencyType>, List<CurrencyTypeAdvancedListItem>>, IOutputPort<IEnumerable<CurrencyType>>
    {
        public void Handle(IEnumerable<CurrencyType> response)
        {
            // ToList enumerates the input once, right away. The rate is inverted, so a stored 20
            // shows as 0.05, and a stored zero throws DivideByZeroException. Dates become a
            // two-digit day, the es-US month abbreviation and the year, all upper-cased.
            Content = response.Select(p => new CurrencyTypeAdvancedListItem
            {
                Id = p.Id, Description = p.Description.ToUpper(), ShortDescription = p.ShortDescription.ToUpper(), UsdExchange = 1M/ p.UsdExchange,
                LastUpdate = p.LastUpdate.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper()
            }).ToList();
        }

        public List<CurrencyTypeAdvancedListItem> Content { get; private set; }
    }
}
