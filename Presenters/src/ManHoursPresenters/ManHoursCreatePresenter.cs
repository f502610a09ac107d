/*
 * Turns a saved ManHours entity into a two-key dictionary holding its Id and a fixed message text,
 * which the caller reads from Content after calling Handle.
 */
using BELROREN.Domain.POCOEntities.ManHours;
using UseCases._Common.Ports;

namespace Presenters.ManHoursPresenters
{
    public class ManHoursCreatePresenter :
        IPresenter<ManHours, IDictionary<string, object>>
    {
        public IDictionary<string, object> Content { get; private set; } = null!;

        public void Handle(ManHours response)
        {
            Content = new Dictionary<string, object>
            {
                { "Id", response.Id },
                { "Message", "Se ha registrado las HH correctamente" },
            };
        }
    }
}
