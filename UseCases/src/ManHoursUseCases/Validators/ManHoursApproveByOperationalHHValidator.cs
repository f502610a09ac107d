/*
 * Checks an operational HH approval request: the period id and the logged user id must each be
 * above zero, and a zero or negative value fails with the message attached to that rule.
 */
using BELROREN.Domain.Interfaces;
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators
{
    public class ManHoursApproveByOperationalHHValidator : AbstractValidator<ManHoursApproveByOperationalHHInputPort>
    {
        public ManHoursApproveByOperationalHHValidator()
        {
            RuleFor(p => p.PeriodId)
              .GreaterThan(0).WithMessage("debe especificar el identificador del periodo");
            
            RuleFor(p => p.LoggedUserId)
             .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
