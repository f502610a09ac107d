/*
 * Asks for the ManHours entries of one man-hours period, passed back as a sequence through
 * OutputPort.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ManHoursUseCases.Requests;
public record ManHoursExtendedListInputPort(int ManHoursPeriodId, IOutputPort<IEnumerable<ManHours>> OutputPort) : IRequest;
