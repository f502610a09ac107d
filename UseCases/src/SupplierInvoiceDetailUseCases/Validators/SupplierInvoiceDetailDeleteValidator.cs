/*
 * Rejects a request to delete a supplier invoice detail unless both the detail identifier and the
 * logged-in user identifier are above zero; each rule that fails adds its own message.
 */
using FluentValidation;
using UseCases.SupplierInvoiceDetailUseCases.Requests;

namespace UseCases.SupplierInvoiceDetailUseCases.Validators;

public class SupplierInvoiceDetailDeleteValidator : AbstractValidator<SupplierInvoiceDetailDeleteInputPort>
{
    public SupplierInvoiceDetailDeleteValidator()
    {
        RuleFor(p => p.SupplierInvoiceDetailId).GreaterThan(0).WithMessage("Debe especificar el identificador del detalle del pago a proveedor");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
