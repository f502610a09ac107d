/*
 * Validates a listing request keyed by employee and man-hours period: both ids must be greater
 * than zero, and each one that fails is reported with its own message.
 */
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators
{
    public class ManHoursByEmployeeListValidator : AbstractValidator<ManHoursByEmployeeListInputPort>
    {
        public ManHoursByEmployeeListValidator()
        {
          
            RuleFor(p => p.EmployeeId)
              .GreaterThan(0).WithMessage("Debe especificar el identificador del colaborador");

            RuleFor(p => p.ManHoursPeriodId)
             .GreaterThan(0).WithMessage("Debe especificar el periodo de HH");
        }
    }
}
