/*
 * Rejects an advanced list request whose LoggedUserId is zero or negative; no other property of
 * the request is checked here.
 */
using FluentValidation;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace UseCases.SupplierInvoiceUseCases.Validators
{
    public class SupplierInvoiceAdvancedListValidator : AbstractValidator<SupplierInvoiceAdvancedListInputPort>
    {
        public SupplierInvoiceAdvancedListValidator()
        {
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
