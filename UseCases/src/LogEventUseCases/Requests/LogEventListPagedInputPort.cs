/*
 * Unfiltered log page request; the handler sends the newest-first page to OutputPort.
 */
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Services;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.LogEventUseCases.Requests;

public record LogEventListPagedInputPort(int CurrentPage, int PageSize, IOutputPort<PagedCollection<LogEvent>> OutputPort) : IRequest;
