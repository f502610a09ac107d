/*
 * Applies the same rules as the edit-deregistration validator to a new deregistration request:
 * Info is required, its ids must be positive and its dates must fall after 1900, and the logged-in
 * user id must be positive.
 */
using FluentValidation;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.Validators;

/// <summary>
/// Validador de la información de entrada del caso de uso Baja de Colaborador.
/// </summary>
public class EmployeeDeregisterValidator
    : AbstractValidator<EmployeeDeregisterInputPort>
{
    /// <summary>
    /// Crea una instancia del validador de la clase EmployeeDeregisterValidator.
    /// </summary>
    public EmployeeDeregisterValidator()
    {
        RuleFor(p => p.Info)
            .NotNull()
            .WithMessage("Debe especificar la información de baja");
        // Runs only when Info is not null; without that guard, reading Info.EmployeeId on a null
        // Info would throw instead of giving a message.
        RuleFor(p => p.Info.EmployeeId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del colaborador")
            .When(p => p.Info != null);
        RuleFor(p => p.Info.DeregisterTypeId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el motivo de baja")
            .When(p => p.Info != null);
        RuleFor(p => p.Info.DeregisterDate)
            .Must(d => d.Year > 1900)
            .WithMessage("Debe especificar la fecha de baja")
            .When(p => p.Info != null);
        RuleFor(p => p.Info.PaymentDate)
            .Must(d => d.Year > 1900)
            .WithMessage("Debe especificar la fecha de pago de finiquito")
            .When(p => p.Info != null);
        // Checked even when Info is null, so one request can report both the missing info and a
        // missing user id.
        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
