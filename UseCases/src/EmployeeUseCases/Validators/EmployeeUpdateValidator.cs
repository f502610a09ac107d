using FluentValidation;
using UseCases.EmployeeUseCases.Requests;
using UseCasesDTOs.Employee; 
namespace UseCases.EmployeeUseCases.Validators;

/// <summary>
/// Validador de la información de entrada del caso de uso Actualizar Colaborador (Empleado).
/// </summary>
public class EmployeeUpdateValidator
    : AbstractValidator<EmployeeUpdateInputPort>
{
    /// <summary>
    /// Crea una instancia del validador de la clase EmployeeUpdateValidator.
    /// </summary>
    public EmployeeUpdateValidator()
    {
        // Record and user identifiers must both be positive, so a zero from an unset field is
        // rejected.
        RuleFor(p => p.Employee.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");

        // The shared employee rules run here too, and their messages are added to those of this
        // validator.
        RuleFor(p => p.Employee).SetValidator(new EmployeeValidator());
        RuleFor(e => e.Employee.CurrencyTypeId).GreaterThan(0).WithMessage("Debe especificar el tipo de moneda");
        // Password length is checked only for employees with a user account who send a non-blank
        // password; a blank password skips the check.
        When(e => e.Employee.HasUserAccount && !string.IsNullOrWhiteSpace(e.Employee.Password ),()=> {
            RuleFor(p => p.Employee.Password)
                .MaximumLength(50)
                .WithMessage("La contraseña de la cuenta de usuario no puede exceder de 50 caracteres");
        });
    }
}
