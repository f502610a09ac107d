/*
 * Rejects an employee-deletion request unless both the record id and the authenticated user id are
 * positive, with a separate message for each failure.
 */
using FluentValidation;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.Validators;

public class EmployeeDeleteValidator : AbstractValidator<EmployeeDeleteInputPort>
{
    public EmployeeDeleteValidator()
    {
        RuleFor(p => p.EmployeeId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
