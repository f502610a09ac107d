using FluentValidation;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.Validators;

/// <summary>
/// Validador de la información de entrada del caso de uso Marcar Activo/Inactivo un colaborador.
/// </summary>
public class EmployeeSetTempActiveValidator
    : AbstractValidator<EmployeeSetTempActiveInputPort>
{
    /// <summary>
    /// Crea una instancia del validador de la clase EmployeeSetTempActiveValidator.
    /// </summary>
    public EmployeeSetTempActiveValidator()
    {
        // Both identifiers must be positive; a zero left by an unset field fails with its own
        // message rather than reaching the use case.
        RuleFor(p => p.EmployeeId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
