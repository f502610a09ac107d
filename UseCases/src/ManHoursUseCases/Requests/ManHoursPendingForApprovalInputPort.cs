/*
 * Asks for man-hours entries pending approval; it takes no filter, so OutputPort is its only
 * member.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursPendingForApprovalInputPort(IOutputPort<IEnumerable<ManHours>> OutputPort) : IRequest;
