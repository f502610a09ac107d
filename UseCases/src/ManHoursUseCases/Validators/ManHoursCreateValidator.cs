/*
 * Validates creation of a man-hours record: the employee, period and project ids inside ManHours
 * and the logged user id must be positive, as must Hours after an int cast.
 */
using BELROREN.Domain.Interfaces;
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators
{
    public class ManHoursCreateValidator : AbstractValidator<ManHoursCreateInputPort>
    {
        public ManHoursCreateValidator()
        {
            RuleFor(p => p.ManHours.EmployeeId)
              .GreaterThan(0).WithMessage("Debe especificar el identificador del colaborador");

            RuleFor(p => p.ManHours.ManHoursPeriodId)
              .GreaterThan(0).WithMessage("Debe especificar el identificador del periodo a reportar");

            // If Hours holds a fraction, the cast drops it before the comparison, so 0.5 becomes 0
            // and fails while 1.5 becomes 1 and passes.
            RuleFor(p => (int)p.ManHours.Hours)
              .GreaterThan(0).WithMessage("Debe especificar una cantidad de horas válidas");

            RuleFor(p => p.ManHours.ProjectId)
             .GreaterThan(0).WithMessage("Debe especificar el identificador del proyecto");

            RuleFor(p => p.LoggedUserId)
             .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
