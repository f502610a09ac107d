/*
 * Rejects a by-id lookup request for a supplier invoice detail when its detail identifier is not
 * positive, so a value of 0 or -1 fails.
 */
using FluentValidation;
using UseCases.SupplierInvoiceDetailUseCases.Requests;

namespace UseCases.SupplierInvoiceDetailUseCases.Validators;

public class SupplierInvoiceDetailByIdValidator : AbstractValidator<SupplierInvoiceDetailByIdInputPort>
{
    public SupplierInvoiceDetailByIdValidator()
    {
        RuleFor(p => p.SupplierInvoiceDetailId).GreaterThan(0).WithMessage("Debe especificar el identificador del detalle del pago a proveedor");
    }
}
