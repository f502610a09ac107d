/*
 * Rejects an employee-by-id request whose EmployeeId is zero or negative, reporting a Spanish
 * message.
 */
using FluentValidation;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.Validators;

public class EmployeeByIdValidator : AbstractValidator<EmployeeByIdInputPort>
{
    public EmployeeByIdValidator()
    {
        RuleFor(p => p.EmployeeId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del registro");
    }
}
