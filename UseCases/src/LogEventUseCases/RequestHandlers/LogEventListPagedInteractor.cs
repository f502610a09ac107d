/*
 * Serves one page of all log events, newest first and unfiltered, and hands it to the request's
 * output port rather than returning it. Any failure surfaces as a GeneralException carrying the
 * original message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Services;
using MediatR;
using UseCases.LogEventUseCases.Requests;

namespace UseCases.LogEventUseCases.RequestHandlers
{
    public class LogEventListPagedInteractor : AsyncRequestHandler<LogEventListPagedInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public LogEventListPagedInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(LogEventListPagedInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // A null predicate stands where the filtered handler passes its entity and date
                // condition, and sorting is by CreatedDate descending.
                PagedCollection<LogEvent> page = await _repository.GetPage<LogEvent>(request.CurrentPage, request.PageSize,
                    null, l => l.CreatedDate, SortDirectionEnum.Desc);

                request.OutputPort.Handle(page);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al obtener el listado de logs", ex.Message);
            }
        }
    }
}
