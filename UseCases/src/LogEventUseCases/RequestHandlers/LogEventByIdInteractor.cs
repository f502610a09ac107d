/*
 * Fetches one LogEvent by id through the read repository and hands it to the request's output
 * port.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using MediatR;
using UseCases.LogEventUseCases.Requests;

namespace UseCases.LogEventUseCases.RequestHandlers
{
    public class LogEventByIdInteractor : AsyncRequestHandler<LogEventByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public LogEventByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(LogEventByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // There is no status filter here, unlike the catalog lookups, so any stored id is
                // found.
                LogEvent? logEvent = await _repository.SingleOrDefault<LogEvent>(l => l.Id == request.Id);

                if (logEvent is null)
                    throw new GeneralException("El registro no existe");

                request.OutputPort.Handle(logEvent);
            }
            catch (Exception ex)
            {
                // A missing id surfaces as this general error, with the not-found message passed
                // along.
                throw new GeneralException("Error al seleccionar el log del evento", ex.Message);
            }
        }
    }
}
