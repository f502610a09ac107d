/*
 * Validates a set-pending input, requiring SupplierInvoiceId and LoggedUserId greater than zero.
 */
using FluentValidation;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace UseCases.SupplierInvoiceUseCases.Validators
{
    public class SupplierInvoiceSetPendingValidator : AbstractValidator<SupplierInvoiceSetPendingInputPort>
    {
        public SupplierInvoiceSetPendingValidator()
        {
            // Checked independently of the user id rule, so both failures can appear in one
            // result.
            RuleFor(p => p.SupplierInvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador del pago a proveedor");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
