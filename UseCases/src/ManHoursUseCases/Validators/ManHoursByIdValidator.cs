/*
 * Accepts a lookup by man-hours id only when that id is greater than zero; any zero or negative id
 * is rejected.
 */
using BELROREN.Domain.Interfaces;
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators
{
    public class ManHoursByIdValidator : AbstractValidator<ManHoursByIdInputPort>
    {
        public ManHoursByIdValidator()
        {
            RuleFor(P => P.ManHoursId)
             .GreaterThan(0).WithMessage("Debe especificar el identificador de la HH");
        }
    }
}
