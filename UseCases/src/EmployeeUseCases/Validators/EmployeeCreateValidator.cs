/*
 * Validates an employee-creation request in four parts. The nested Employee goes through
 * EmployeeValidator. A password is required only when the employee has a user account. The logged
 * user id and the currency type id must both be positive.
 */
#region

using FluentValidation;
using UseCases.EmployeeUseCases.Requests;

#endregion

namespace UseCases.EmployeeUseCases.Validators;

public class EmployeeCreateValidator : AbstractValidator<EmployeeCreateInputPort>
{
    public EmployeeCreateValidator()
    {
        RuleFor(p => p.Employee)
            .SetValidator(new EmployeeValidator());
        // The password is checked only for employees with a user account. Cascade Stop means an
        // empty password reports just the NotEmpty message, not the length message as well.
        When(e => e.Employee.HasUserAccount, () =>
        {
            RuleFor(p => p.Employee.Password).Cascade(CascadeMode.Stop)
                .NotEmpty()
                .WithMessage("Debe especificar la contraseña de la cuenta de usuario")
                .MaximumLength(50)
                .WithMessage("La contraseña de la cuenta de usuario no puede exceder de 50 caracteres");
        });
        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del usuario autenticado");
        RuleFor(e => e.Employee.CurrencyTypeId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el tipo de moneda");
    }
}
