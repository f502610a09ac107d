using FluentValidation;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.Validators;

/// <summary>
/// Validador de la información de entrada del caso de uso Marcar Activo un colaborador.
/// </summary>
public class EmployeeSetActiveValidator
    : AbstractValidator<EmployeeSetActiveInputPort>
{
    /// <summary>
    /// Crea una instancia del validador de la clase EmployeeSetActiveValidator.
    /// </summary>
    public EmployeeSetActiveValidator()
    {
        // Zero, the default for an unset identifier, fails this rule, so the request must name a
        // real record.
        RuleFor(p => p.EmployeeId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del registro");
        // The acting user is required as well; both messages can be returned together when neither
        // identifier is given.
        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificaador del usuario autenticado");
    }
}
