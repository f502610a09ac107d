/*
 * Validates a leader approval request before it is handled: the period id and the authenticated
 * user id must both be greater than zero, each with its own error message.
 */
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators
{
    public class ManHoursApproveByLeaderValidator : AbstractValidator<ManHoursApproveByLeaderInputPort>
    {
        public ManHoursApproveByLeaderValidator()
        {
            RuleFor(p => p.PeriodId)
              .GreaterThan(0).WithMessage("debe especificar el identificador del periodo");

            RuleFor(p => p.LoggedUserId)
             .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
