/*
 * Validates an automatic assignment request, requiring a period id and an authenticated user id
 * greater than zero; for example, a period id of 0 fails with the period message.
 */
using BELROREN.Domain.Interfaces;
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators
{
    public class ManHoursAutomaticAssignValidator : AbstractValidator<ManHoursAutomaticAssignInputPort>
    {
        public ManHoursAutomaticAssignValidator()
        {

            RuleFor(p => p.PeriodId)
              .GreaterThan(0).WithMessage("Debe especificar el periodo");
            
            RuleFor(p => p.LoggedUserId)
             .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
