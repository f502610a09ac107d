/*
 * Rejects an operational approval request unless both the period id and the authenticated user id
 * are positive; each failing field gives its own message, so both can be reported at once.
 */
using BELROREN.Domain.Interfaces;
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators
{
    public class ManHoursApproveByOperationalValidator : AbstractValidator<ManHoursApproveByOperationalInputPort>
    {
        public ManHoursApproveByOperationalValidator()
        {
            RuleFor(p => p.PeriodId)
              .GreaterThan(0).WithMessage("debe especificar el identificador del periodo");

            RuleFor(p => p.LoggedUserId)
             .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
