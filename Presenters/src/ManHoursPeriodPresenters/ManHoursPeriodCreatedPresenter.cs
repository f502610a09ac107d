/*
 * Builds the response for a man-hours period as a dictionary holding the period's Id under "Id"
 * and a fixed Spanish confirmation text under "Message".
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.ManHours;
using Presenters;

namespace Presenters.ManHoursPeriodPresenters
{
    public class ManHoursPeriodCreatedPresenter : IPresenter<ManHoursPeriod, IDictionary<string, object>>
    {
        public IDictionary<string, object> Content { get; private set; }

        public void Handle(ManHoursPeriod response)
        {
            Content = new Dictionary<string, object>
            {
                { "Id", response.Id },
                { "Message", "Se ha activado el periodo actual correctamente" }
            };
        }
    }
}
