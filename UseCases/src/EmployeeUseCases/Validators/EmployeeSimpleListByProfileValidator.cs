using FluentValidation;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.Validators;

/// <summary>
/// Validador de la información de entrada del caso de uso consultar Listado Simplificados de Colaboradores
/// de acuerdo a un <see cref="Data.Profile"/>.
/// </summary>
public class EmployeeSimpleListByProfileValidator
    : AbstractValidator<EmployeeSimpleListByProfileInputPort>
{
    /// <summary>
    /// Crea una instancia del validador de la clase EmployeeSimpleListByProfileValidator.
    /// </summary>
    public EmployeeSimpleListByProfileValidator()
    {
        // Only the profile is checked; a zero or negative profile identifier is rejected before
        // any listing is built.
        RuleFor(p => p.ProfileId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el perfil de los colaboradores");
    }
}
