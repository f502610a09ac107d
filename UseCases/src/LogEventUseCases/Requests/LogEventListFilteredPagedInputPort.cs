/*
 * Filtered log page request: the handler reads entity and dates from Filter and sends the page to
 * OutputPort.
 */
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Services;
using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.LogEvent;

namespace UseCases.LogEventUseCases.Requests;

public record LogEventListFilteredPagedInputPort(LogEventFilterData Filter, int CurrentPage, int PageSize, IOutputPort<PagedCollection<LogEvent>> OutputPort) : IRequest;
