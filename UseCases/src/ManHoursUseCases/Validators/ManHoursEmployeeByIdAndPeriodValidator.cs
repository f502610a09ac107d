/*
 * Checks a lookup of an employee's man-hours for one period: the employee id and the period id
 * must each be greater than zero, so zero or negative values fail.
 */
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators;

public class ManHoursEmployeeByIdAndPeriodValidator : AbstractValidator<ManHoursEmployeeByIdAndPeriodInputPort>
{
    public ManHoursEmployeeByIdAndPeriodValidator()
    {
        RuleFor(p => p.EmployeeId).GreaterThan(0).WithMessage("Debe especificar el identificador del empleado");
        RuleFor(p => p.PeriodId).GreaterThan(0).WithMessage("Debe especificar el identificador del periodo");
    }
}
