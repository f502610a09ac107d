using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ManHoursPeriodUseCases.Requests;

/// <summary>
/// Carries no filter values, only the port that receives the periods.
/// </summary>
public record ManHoursPeriodListInputPort(IOutputPort<IEnumerable<ManHoursPeriod>> OutputPort) : IRequest;
