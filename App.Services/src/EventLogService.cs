/*
 * Stores event log entries through the repository and then calls the unit of work's
 * SaveChangesAsync, turning any failure in either step into a GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;

namespace App.Services
{
    // LOGS
    /// <summary>
    /// Servicio con métodos para el manejo de los logs de eventos
    /// </summary>
    public class EventLogService : IEventLogService
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;

        public EventLogService(
            ITelnelorRepository repository,
            IUnitOfWork unitOfWork)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
        }

        public async Task Save(LogEvent @event)
        {
            try
            {
                await _repository.Create<LogEvent>(@event);
                await _unitOfWork.SaveChangesAsync();
            }
            catch (Exception ex)
            {
                // Only the caught exception's message text is handed to GeneralException, not the
                // exception object.
                throw new GeneralException("Error al salvar el log del evento", ex.Message);
            }
        }

        public async Task Save(IEnumerable<LogEvent> events)
        {
            try
            {
                foreach (LogEvent @event in events)
                {
                    await _repository.Create<LogEvent>(@event);
                }
                // SaveChangesAsync is called once after every entry has been passed to Create, not
                // once per entry. With an empty sequence the loop is skipped and it still runs
                // once.
                await _unitOfWork.SaveChangesAsync();
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al salvar los logs del evento", ex.Message);
            }
        }
    }
}
