/*
 * Validates an update-benefit request: the id inside the update data and the logged-in user id
 * must be greater than zero, and the description follows the same rules as on create.
 */
namespace UseCases.EmployeeBenefitUseCases.Validators;

using UseCases.EmployeeBenefitUseCases.Requests;
using FluentValidation;

public class EmployeeBenefitUpdateValidator : AbstractValidator<EmployeeBenefitUpdateInputPort>
{
    public EmployeeBenefitUpdateValidator()
    {
        RuleFor(p => p.UpdateData.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");

        // With the cascade stopped, a blank description yields only the first message, while a
        // 151-character one fails only the length check.
        RuleFor(p => p.UpdateData.Description)
            .Cascade(CascadeMode.Stop)
            .NotEmpty().WithMessage("Debe especificar la descripción").MaximumLength(150).WithMessage("El tamaño de la descripción no puede exceder de 150 caracteres");

        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
