using MediatR;

namespace UseCases.ManHoursPeriodUseCases.Requests;

/// <summary>
/// Carries only the period id; Send returns no value.
/// </summary>
public record ManHoursPeriodReviewStepUpdateInputPort(int ManHoursPeriodId) : IRequest;
