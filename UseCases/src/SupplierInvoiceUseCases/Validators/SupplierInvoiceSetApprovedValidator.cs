/*
 * Validates a set-approved input with the same two positive-id rules as the approve-request check.
 */
using FluentValidation;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace UseCases.SupplierInvoiceUseCases.Validators
{
    public class SupplierInvoiceSetApprovedValidator : AbstractValidator<SupplierInvoiceSetApprovedInputPort>
    {
        public SupplierInvoiceSetApprovedValidator()
        {
            // GreaterThan(0) on the record id means the smallest accepted value is 1.
            RuleFor(p => p.SupplierInvoiceId).GreaterThan(0).WithMessage("Debe especificar el idententificador del registro");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
