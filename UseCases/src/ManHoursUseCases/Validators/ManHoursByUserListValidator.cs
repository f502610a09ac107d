/*
 * Requires a positive authenticated user id and a positive man-hours period id before a by-user
 * listing runs; a request with either id at zero or below fails validation.
 */
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators
{
    public class ManHoursByUserListValidator : AbstractValidator<ManHoursByUserListInputPort>
    {
        public ManHoursByUserListValidator()
        {
          
            RuleFor(p => p.LoggedUserId)
              .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
            RuleFor(p => p.ManHoursPeriodId)
             .GreaterThan(0).WithMessage("Debe especificar el periodo de HH");
        }
    }
}
