/*
 * Checks only the period id of a by-responsible request, which must exceed zero; unlike the
 * approval validators, no user id is required here.
 */
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators
{
    public class ManHoursByResponsibleValidator : AbstractValidator<ManHoursByResponsibleInputPort>
    {
        public ManHoursByResponsibleValidator()
        {
            RuleFor(p => p.PeriodId)
             .GreaterThan(0).WithMessage("Debe especificar el periodo de HH");
        }
    }
}
