/*
 * Validates a create input by running the shared invoice field rules on CreateData and requiring
 * LoggedUserId above zero.
 */
using UseCases.SupplierInvoiceUseCases.Requests;
using FluentValidation;

namespace UseCases.SupplierInvoiceUseCases.Validators
{
    public class SupplierInvoiceCreateValidator : AbstractValidator<SupplierInvoiceCreateInputPort>
    {
        public SupplierInvoiceCreateValidator()
        {
            // Failures from the nested validator carry the CreateData prefix, for example
            // CreateData.SupplierId.
            RuleFor(p => p.CreateData).SetValidator(new SupplierInvoiceValidator());
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
