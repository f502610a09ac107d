/*
 * Validates a reviewer listing request: the authenticated user id and the period id must both be
 * greater than zero, and each failure is reported separately.
 */
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators
{
    public class ManHoursByReviewerListValidator : AbstractValidator<ManHoursByReviewerListInputPort>
    {
        public ManHoursByReviewerListValidator()
        {
          
            RuleFor(p => p.LoggedUserId)
              .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");

            RuleFor(p => p.PeriodId)
             .GreaterThan(0).WithMessage("Debe especificar el periodo de HH");
        }
    }
}
