using UseCases.SupplierInvoiceUseCases.Requests;
using FluentValidation;

namespace UseCases.SupplierInvoiceUseCases.Validators
{
    public class SupplierInvoiceUpdateValidator : AbstractValidator<SupplierInvoiceUpdateInputPort>
    {
        public SupplierInvoiceUpdateValidator()
        {
            // SetValidator skips a null UpdateData, but the next rule reads UpdateData.Id
            // directly.
            RuleFor(p => p.UpdateData).SetValidator(new SupplierInvoiceValidator());
            // Update also needs the existing record id, which create does not check.
            RuleFor(p => p.UpdateData.Id).GreaterThan(0).WithMessage("Debe especificar el identificador de la solicitud de pago a proveedor");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
