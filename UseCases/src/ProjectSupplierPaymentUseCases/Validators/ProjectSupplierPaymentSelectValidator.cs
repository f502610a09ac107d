/*
 * Validates a single-payment lookup by requiring a payment id greater than zero; an id of 0 or
 * below fails with a message asking for the payment identifier.
 */
using FluentValidation;
using UseCases.ProjectSupplierPaymentUseCases.Requests;

namespace UseCases.ProjectSupplierPaymentUseCases.Validators
{
    public class ProjectSupplierPaymentSelectValidator : AbstractValidator<ProjectSupplierPaymentByIdInputPort>
    {
        public ProjectSupplierPaymentSelectValidator()
        {
            RuleFor(p => p.SupplierPaymentId)
              .GreaterThan(0)
              .WithMessage("Debe especificar el identificador del pago");
        }
    }
}
