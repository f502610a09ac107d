/*
 * Holds the invoice field rules that the create and update validators apply to their nested data.
 */
using FluentValidation;
using UseCasesDTOs.SupplierInvoice;

namespace UseCases.SupplierInvoiceUseCases.Validators
{
    public class SupplierInvoiceValidator : AbstractValidator<SupplierInvoiceCommonEditData>
    {
        public SupplierInvoiceValidator()
        {
            RuleFor(p => p.SupplierId).GreaterThan(0).WithMessage("Debe especificar el identificador del proveedor");
            RuleFor(p => p.CurrencyTypeId).GreaterThan(0).WithMessage("Debe especificar el tipo de moneda");
            // NotEmpty fails on null, empty or whitespace strings, and default values.
            RuleFor(p => p.Period).NotEmpty().WithMessage("Debe especificar el periodo de la factura");
        }
    }
}
