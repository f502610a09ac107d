/*
 * Checks a lookup of one man-hours employee record by requiring its id to be greater than zero, so
 * zero fails.
 */
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators;

public class ManHoursEmployeeByIdValidator : AbstractValidator<ManHoursEmployeeByIdInputPort>
{
    public ManHoursEmployeeByIdValidator()
    {
        RuleFor(p => p.ManHoursEmployeeId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
    }
}
