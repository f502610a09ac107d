/*
 * A MediatR request that carries man-hours salary update data and the logged-in user's id.
 */
using MediatR;
using UseCasesDTOs.ManHours;

namespace UseCases.ManHoursUseCases.Requests;

/// <summary>
/// It implements non-generic IRequest, so its handler returns no response value.
/// </summary>
public record ManHoursUpdateSalaryInputPort(ManHoursSalaryUpdateData UpdateData, int LoggedUserId) : IRequest;
