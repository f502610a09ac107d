using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ManHoursPeriodUseCases.Requests;

/// <summary>
/// The period goes to OutputPort, since this IRequest returns nothing through Send.
/// </summary>
public record ManHoursPeriodByIdInputPort(int ManHoursPeriodId, IOutputPort<ManHoursPeriod> OutputPort) : IRequest;
