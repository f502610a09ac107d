/*
 * Maps one man-hours period to its select data with a formatted display name.
 */
using System;
using System.Globalization;
using BELROREN.Domain.POCOEntities.ManHours;
using Presenters;
using UseCasesDTOs.ManHoursPeriod;

namespace Presenters.ManHoursPeriodPresenters
{
    public class ManHoursPeriodSelectPresenter : IPresenter<ManHoursPeriod, ManHoursPeriodSelectData>
    {
        public ManHoursPeriodSelectData Content { get; private set; }

        public void Handle(ManHoursPeriod response)
        {
            // Unlike the list presenter, DueDate stays an unformatted date and Month and Year are
            // passed through; Name uses day 1 of the month in es-US "MMM yyyy", upper-cased.
            Content = new ManHoursPeriodSelectData()
            {
                Id = response.Id,
                Name = new DateTime(response.Year, response.Month, 1).ToString("MMM yyyy",new CultureInfo("es-US")).ToUpper(),
                Hours = response.Hours,
                DueDate = response.DueDate,
                Closed = response.Closed,
                Month = response.Month,
                Percent = response.Percent,
                Year = response.Year
            };
        }
    }
}
