/*
 * Checks a request to edit an employee deregistration with FluentValidation: Info must be present,
 * its employee id, deregistration type and both dates must be set, and the logged-in user id must
 * be positive.
 */
using FluentValidation;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.Validators;

/// <summary>
/// Validador de la información de entrada del caso de uso Editar Baja de Colaborador.
/// </summary>
public class EmployeeDeregisterEditValidator
    : AbstractValidator<EmployeeDeregisterEditInputPort>
{
    /// <summary>
    /// Crea una instancia del validador de la clase EmployeeDeregisterEditValidator.
    /// </summary>
    public EmployeeDeregisterEditValidator()
    {
        RuleFor(p => p.Info)
            .NotNull()
            .WithMessage("Debe especificar la información de baja");
        // The When guard skips this and the other Info rules when Info is null, so only the
        // NotNull message is reported and reading Info's members never throws.
        RuleFor(p => p.Info.EmployeeId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del colaborador")
            .When(p => p.Info != null);
        RuleFor(p => p.Info.DeregisterTypeId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el motivo de baja")
            .When(p => p.Info != null);
        // A default date has year 1 and fails; 1900-12-31 also fails because 1900 is not greater
        // than 1900.
        RuleFor(p => p.Info.DeregisterDate)
            .Must(d => d.Year > 1900)
            .WithMessage("Debe especificar la fecha de baja")
            .When(p => p.Info != null);
        RuleFor(p => p.Info.PaymentDate)
            .Must(d => d.Year > 1900)
            .WithMessage("Debe especificar la fecha de pago de finiquito")
            .When(p => p.Info != null);
        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
