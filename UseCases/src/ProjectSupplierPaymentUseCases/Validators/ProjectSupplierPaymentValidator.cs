/*
 * Validates supplier-payment creation data: a required, length-limited month and concept, a year
 * near today's, and a positive subtotal.
 */
using FluentValidation;
using UseCasesDTOs.ProjectSupplierPayment;

namespace UseCases.ProjectSupplierPaymentUseCases.Validators;
public class ProjectSupplierPaymentValidator : AbstractValidator<ProjectSupplierPaymentCreateData>
{
    public ProjectSupplierPaymentValidator()
    {
        // A stop cascade skips the length check once the value is empty, so only one message is
        // reported.
        RuleFor(p => p.Month)
            .Cascade(CascadeMode.Stop)
            .NotEmpty().WithMessage("Debe especificar el nombre del mes")
            .MaximumLength(50).WithMessage("El nombre del mes no puede exceder de 50 caracteres");

        // Both bounds are exclusive and come from today's year when the validator is built; the
        // custom message covers only the upper bound.
        RuleFor(p => p.Year)
            .GreaterThan((short)(DateTime.Today.Year - 60))
            .LessThan((short)(DateTime.Today.Year + 20)).WithMessage("El año es incorrecto");

        RuleFor(p => p.Concept)
            .Cascade(CascadeMode.Stop)
            .NotEmpty().WithMessage("Debe especificar el concepto")
            .MaximumLength(150).WithMessage("El concepto de pago no debe exceder de 150 caracteres");

        // A zero amount fails too.
        RuleFor(p => p.SubTotal)
            .GreaterThan(0).WithMessage("Debe especificar el monto del pago");
    }
}
