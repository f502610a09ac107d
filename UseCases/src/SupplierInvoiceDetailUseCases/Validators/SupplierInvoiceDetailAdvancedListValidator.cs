/*
 * Rejects an advanced-list request for supplier invoice details when its supplier invoice
 * identifier is zero or negative, and reports the Spanish message below.
 */
using FluentValidation;
using UseCases.SupplierInvoiceDetailUseCases.Requests;

namespace UseCases.SupplierInvoiceDetailUseCases.Validators;

public class SupplierInvoiceDetailAdvancedListValidator : AbstractValidator<SupplierInvoiceDetailAdvancedListInputPort>
{
    public SupplierInvoiceDetailAdvancedListValidator()
    {
        RuleFor(p => p.SupplierInvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador de la solicitud de pago a proveedor");
    }
}
