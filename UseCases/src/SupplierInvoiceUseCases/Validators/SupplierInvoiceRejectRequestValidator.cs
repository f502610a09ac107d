/*
 * Validates a reject-request input, failing when SupplierInvoiceId or LoggedUserId is not above
 * zero.
 */
using FluentValidation;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace UseCases.SupplierInvoiceUseCases.Validators
{
    public class SupplierInvoiceRejectRequestValidator : AbstractValidator<SupplierInvoiceRejectRequestInputPort>
    {
        public SupplierInvoiceRejectRequestValidator()
        {
            // An id of 1 passes this rule; 0 or -5 fails it.
            RuleFor(p => p.SupplierInvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
