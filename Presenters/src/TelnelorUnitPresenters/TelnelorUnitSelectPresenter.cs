/*
 * Builds select data for one unit, taking its commercial name as Description and upper-casing the
 * short and simple view names.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain._Common.Extensions;
using System;
using UseCases._Common.Ports;
using UseCasesDTOs.TelnelorUnit;

namespace Presenters.TelnelorUnitPresenters
{
    public class TelnelorUnitSelectPresenter : IPresenter<TelnelorUnit, TelnelorUnitSelectData>, IOutputPort<TelnelorUnit>
    {
        public TelnelorUnitSelectData Content { get; private set; }
        public void Handle(TelnelorUnit response)
        {
            // As in the list presenter, a null SimpleViewName throws, while null commercial or
            // short names stay null.
            Content = new TelnelorUnitSelectData
            {
                Id = response.Id, Description = response.CommercialName?.ToUpper(),
                ShortName = response.ShortName?.ToUpper(), SimpleViewName = response.SimpleViewName.ToUpper(),
                Status = response.Status.GetDescription()
            };
        }
    }
}
