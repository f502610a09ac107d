/*
 * Validates a payment creation request: the logged-in user id must be greater than zero, and the
 * nested payment is checked by ProjectSupplierPaymentValidator.
 */
using FluentValidation;
using UseCases.ProjectSupplierPaymentUseCases.Requests;

namespace UseCases.ProjectSupplierPaymentUseCases.Validators
{
    public class ProjectSupplierPaymentCreateValidator : AbstractValidator<ProjectSupplierPaymentCreateInputPort>
    {
        public ProjectSupplierPaymentCreateValidator()
        {
            RuleFor(p => p.LoggedUserId)
              .GreaterThan(0)
              .WithMessage("Debe especificar el identificador del usuario autenticado");

            // Delegating to the shared validator means create and update apply the same payment
            // field rules.
            RuleFor(p => p.SupplierPayment)
                .SetValidator(new ProjectSupplierPaymentValidator());
        }
    }
}
