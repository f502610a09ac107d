using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.ManHoursPeriod;

namespace UseCases.ManHoursPeriodUseCases.Requests;

/// <summary>
/// The logged user id travels beside the create data, and OutputPort receives the created period.
/// </summary>
public record ManHoursPeriodCreateInputPort(ManHoursPeriodCreateData ManHoursPeriod, int LoggedUserId, IOutputPort<ManHoursPeriod> OutputPort) : IRequest;
