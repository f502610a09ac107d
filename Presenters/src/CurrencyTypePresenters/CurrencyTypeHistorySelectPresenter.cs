/*
 * Converts one currency history record into select data for a single-record view. Handle must run
 * before Content is read.
 */
using System;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.CurrencyType;

namespace Presenters.CurrencyTypePresenters
{
    public class CurrencyTypeHistorySelectPresenter : IPresenter<CurrencyTypeHistory, CurrencyTypeSelectData>, IOutputPort<CurrencyTypeHistory>
    {
        public void Handle(CurrencyTypeHistory response)
        {
            // LastUpdate stays a DateTime here, unlike in the list presenters. StatusId is the
            // status enum cast to byte, and the rate is inverted, so 4 becomes 0.25.
            Content = new CurrencyTypeSelectData
            {
                Id = response.Id, Description = response.Description.ToUpper(), ShortDescription = response.ShortDescription.ToUpper(),
                UsdExchange = 1M / response.UsdExchange, LastUpdate = response.LastUpdate, StatusId = (byte)response.Status, Status = response.Status.GetDescription()
            };
        }

        public CurrencyTypeSelectData Content { get; private set; }
    }
}
