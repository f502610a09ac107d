/*
 * Validates a delete input, failing when SupplierInvoiceId or LoggedUserId is 0 or negative.
 */
using FluentValidation;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace UseCases.SupplierInvoiceUseCases.Validators
{
    public class SupplierInvoiceDeleteValidator : AbstractValidator<SupplierInvoiceDeleteInputPort>
    {
        public SupplierInvoiceDeleteValidator()
        {
            // Each rule adds its own failure; an input with both ids at 0 gets two.
            RuleFor(p => p.SupplierInvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
