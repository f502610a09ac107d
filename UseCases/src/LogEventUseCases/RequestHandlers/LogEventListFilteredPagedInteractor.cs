/*
 * Serves one page of log events for a single entity within a day range, newest first. The handler
 * turns the filter into a half-open time window, asks the read repository for that page, and hands
 * it to the request's output port instead of returning it.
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
    public class LogEventListFilteredPagedInteractor : AsyncRequestHandler<LogEventListFilteredPagedInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public LogEventListFilteredPagedInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Logs of one entity whose creation day falls between the start and end dates, both days
        /// included.
        /// </summary>
        protected override async Task Handle(LogEventListFilteredPagedInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                EntityTypeEnum entityType = (EntityTypeEnum)request.Filter.EntityType;
                DateTime start = request.Filter.StartDate.Date;
                // Moving to midnight of the day after EndDate and comparing with < keeps every
                // time on the end day: EndDate 10:30 on day 5 becomes day 6 at 00:00, so day 5 at
                // 23:59 still matches.
                DateTime end = request.Filter.EndDate.Date.AddDays(1);

                PagedCollection<LogEvent> page = await _repository.GetPage<LogEvent>(request.CurrentPage, request.PageSize,
                    l => l.EntityType == entityType && l.EntityId == request.Filter.EntityId
                         && l.CreatedDate >= start && l.CreatedDate < end,
                    l => l.CreatedDate, SortDirectionEnum.Desc);

                request.OutputPort.Handle(page);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al obtener el listado de logs", ex.Message);
            }
        }
    }
}
