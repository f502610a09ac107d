/*
 * Validates the data of a new client payment: month name and concept must be non-blank and within
 * their length limits, the year inside a window, and the subtotal non-zero.
 */
using FluentValidation;
using UseCasesDTOs.ProjectClientPayment;

namespace UseCases.ProjectClientPaymentUseCases.Validators
{
    public class ProjectClientPaymentValidator : AbstractValidator<ProjectClientPaymentCreateData>
    {
        public ProjectClientPaymentValidator()
        {
            // Stop cascade means a blank month reports only the emptiness message, not the length
            // one as well.
            RuleFor(p => p.Month)
                .Cascade(CascadeMode.Stop)
                .NotEmpty()
                    .WithMessage("Debe especificar el nombre del mes")
                .MaximumLength(50)
                    .WithMessage("El nombre del mes no puede exceder de 50 caracteres");

            // Both bounds are exclusive: the year must be at least 1991 and below the current year
            // plus 20, which is computed once when this validator is constructed.
            RuleFor(p => p.Year)
                .GreaterThan((short)1990)
                .LessThan((short)DateTime.Today.AddYears(20).Year)
                .WithMessage("El año es incorrecto");

            RuleFor(p => p.Concept)
                .Cascade(CascadeMode.Stop)
                .NotEmpty()
                    .WithMessage("Debe especificar el concepto")
                .MaximumLength(150)
                    .WithMessage("El concepto de pago no debe exceder de 150 caracteres");

            // Only exactly zero fails; negative amounts pass.
            RuleFor(p => p.SubTotal)
                .NotEqual(0)
                    .WithMessage("Debe especificar el monto del pago");
        }
    }
}
