using UseCases.SupplierInvoiceUseCases.Requests;
using FluentValidation;

namespace UseCases.SupplierInvoiceUseCases.Validators
{
    public class SupplierInvoiceUpdateValidator : AbstractValidator<SupplierInvoiceUpdateInputPort>
    {
        public SupplierInvoiceUpdateValidator()
        {
            // SetValidator skips a null UpdateData, so NotNull reports it and the next rule
            // reads UpdateData.Id only when it is present.
            RuleFor(p => p.UpdateData).NotNull().WithMessage("Debe especificar los datos de la solicitud de pago a proveedor").SetValidator(new SupplierInvoiceValidator());
            // Update also needs the existing record id, which create does not check.
            RuleFor(p => p.UpdateData.Id).GreaterThan(0).WithMessage("Debe especificar el identificador de la solicitud de pago a proveedor").When(p => p.UpdateData != null);
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
