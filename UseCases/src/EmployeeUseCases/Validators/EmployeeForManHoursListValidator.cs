using FluentValidation;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.Validators;

/// <summary>
/// Validador de la información de entrada del caso de uso Listado de Colaboradores
/// simplificados con información de Horas Hombre.
/// </summary>
public class EmployeeForManHoursListValidator
    : AbstractValidator<EmployeeForManHoursListInputPort>
{
    /// <summary>
    /// Crea una instancia del validador de la clase EmployeeForManHoursListValidator.
    /// </summary>
    public EmployeeForManHoursListValidator()
    {
        // The authenticated user is the only input this listing needs; a zero identifier, the
        // default for an unset number, is rejected.
        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
