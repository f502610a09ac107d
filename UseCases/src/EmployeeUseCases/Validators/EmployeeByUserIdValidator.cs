/*
 * Rejects an employee-by-user request whose UserId is zero or negative, so lookups run only with a
 * positive user identifier.
 */
using FluentValidation;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.Validators;

public class EmployeeByUserIdValidator : AbstractValidator<EmployeeByUserIdInputPort>
{
    public EmployeeByUserIdValidator()
    {
        RuleFor(p => p.UserId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del usuario");
    }
}
