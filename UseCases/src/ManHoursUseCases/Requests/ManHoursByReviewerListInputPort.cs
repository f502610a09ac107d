/*
 * MediatR request for the man hours a logged user reviews in a period, delivered through the
 * output port.
 */
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursByReviewerListInputPort(int LoggedUserId, int PeriodId, IOutputPort<IEnumerable<ManHours>> OutputPort)
    : IRequest;
