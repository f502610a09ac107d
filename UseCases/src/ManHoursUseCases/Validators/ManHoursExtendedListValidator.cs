/*
 * Checks an extended man-hours listing by requiring a period id greater than zero; for example, 0
 * is rejected.
 */
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators;

public class ManHoursExtendedListValidator : AbstractValidator<ManHoursExtendedListInputPort>
{
    public ManHoursExtendedListValidator()
    {
        RuleFor(p => p.ManHoursPeriodId).GreaterThan(0).WithMessage("Debe especificar el periodo de HH");
    }
}
