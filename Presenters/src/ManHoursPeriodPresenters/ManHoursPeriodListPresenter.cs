/*
 * Maps man-hours periods to list items, newest year and month first, formatting the period name
 * and due date as upper-cased es-US text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UseCasesDTOs.LegalDocumentType;
using Presenters;
using UseCasesDTOs.ManHoursPeriod;

namespace Presenters.ManHoursPeriodPresenters
{
    public class ManHoursPeriodListPresenter : IPresenter<IEnumerable<BELROREN.Domain.POCOEntities.ManHours.ManHoursPeriod>, List<ManHoursPeriodListItem>>
    {
        public List<ManHoursPeriodListItem> Content { get; private set; }

        public void Handle(IEnumerable<BELROREN.Domain.POCOEntities.ManHours.ManHoursPeriod> response)
        {
            // Name is built from day 1 of the period's month, so a Month outside 1 to 12 makes the
            // DateTime constructor throw; the es-US culture supplies the Spanish abbreviated month
            // names that MMM prints.
            Content = response.OrderByDescending(p => p.Year).ThenByDescending(p => p.Month).Select(p => new ManHoursPeriodListItem()
            {
                Id = p.Id,
                Name = new DateTime(p.Year, p.Month, 1).ToString("MMM yyyy",new CultureInfo("es-US")).ToUpper(),
                Hours = p.Hours,
                DueDate = p.DueDate.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper(),
                Closed = p.Closed,
                Percent = p.Percent
            }).ToList();
        }
    }
}
