/*
 * Converts one current currency type into the same select data shape that the history select
 * presenter builds, and fills Content when Handle runs.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System;
using UseCases._Common.Ports;
using UseCasesDTOs.CurrencyType;

namespace Presenters.CurrencyTypePresenters
{
    public class CurrencyTypeSelectPresenter : IPresenter<CurrencyType, CurrencyTypeSelectData>, IOutputPort<CurrencyType>
    {
        public void Handle(CurrencyType response)
        {
            // A null Description or ShortDescription throws here because no null-conditional is
            // used. A zero rate throws on the 1M division.
            Content = new CurrencyTypeSelectData
            {
                Id = response.Id, Description = response.Description.ToUpper(),
                ShortDescription = response.ShortDescription.ToUpper(), UsdExchange = 1M/ response.UsdExchange,
                LastUpdate = response.LastUpdate, StatusId = (byte)response.Status, Status = response.Status.GetDescription()
            };
        }

        public CurrencyTypeSelectData Content { get; private set; }
    }
}
