/*
 * Validates a request to create a supplier invoice detail. It runs the shared detail rules on the
 * creation data, then requires positive supplier invoice and logged-in user identifiers.
 */
using FluentValidation;
using UseCases.SupplierInvoiceDetailUseCases.Requests;

namespace UseCases.SupplierInvoiceDetailUseCases.Validators;

public class SupplierInvoiceDetailCreateValidator : AbstractValidator<SupplierInvoiceDetailCreateInputPort>
{
    public SupplierInvoiceDetailCreateValidator()
    {
        // Applies the shared description, expense and project checks to the nested creation data.
        RuleFor(p => p.CreateData).SetValidator(new SupplierInvoiceDetailValidator());
        RuleFor(p => p.CreateData.SupplierInvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador de la solicitud de pago a proveedor");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
