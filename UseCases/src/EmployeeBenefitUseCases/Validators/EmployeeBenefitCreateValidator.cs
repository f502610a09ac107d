/*
 * Validates a create-benefit request: the description must be non-empty and at most 150
 * characters, and the logged-in user id must be greater than zero.
 */
namespace UseCases.EmployeeBenefitUseCases.Validators;

using UseCases.EmployeeBenefitUseCases.Requests;
using FluentValidation;

public class EmployeeBenefitCreateValidator : AbstractValidator<EmployeeBenefitCreateInputPort>
{
    public EmployeeBenefitCreateValidator()
    {
        // Stopping the cascade makes a blank description report only the emptiness message, not
        // the length message too.
        RuleFor(p => p.CreateData.Description)
            .Cascade(CascadeMode.Stop)
            .NotEmpty().WithMessage("Debe especificar la descripción").MaximumLength(150).WithMessage("El tamaño de la descripción no puede exceder de 150 caracteres");

        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
