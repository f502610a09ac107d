/*
 * Defines the FluentValidation rules that a ComputerSupplierCreateInputPort must pass: a non-empty
 * description of at most 150 characters, and a logged-in user id above zero.
 */
using FluentValidation;
using UseCases.ComputerSupplierUseCases.Requests;

namespace UseCases.ComputerSupplierUseCases.Validators
{
    public class ComputerSupplierCreateValidator : AbstractValidator<ComputerSupplierCreateInputPort>
    {

        public ComputerSupplierCreateValidator()
        {
            // Cascade Stop ends this rule at the first failure, so a blank description reports
            // only the missing-description message and not the length message as well. A
            // 151-character description fails the length check.
            RuleFor(p => p.ComputerSupplier.Description)
                .Cascade(CascadeMode.Stop)
                    .NotEmpty()
                       .WithMessage("Debe especificar la descripción")
                    .MaximumLength(150)
                       .WithMessage("El tamaño de la descripción no puede exceder de 150 caracteres");

            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                    .WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
