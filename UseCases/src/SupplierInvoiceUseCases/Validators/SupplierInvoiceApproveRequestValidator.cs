/*
 * Requires SupplierInvoiceId and LoggedUserId to be above zero on an approve-request input.
 */
using FluentValidation;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace UseCases.SupplierInvoiceUseCases.Validators
{
    public class SupplierInvoiceApproveRequestValidator : AbstractValidator<SupplierInvoiceSetRequestApprovedInputPort>
    {
        public SupplierInvoiceApproveRequestValidator()
        {
            // The rules do not stop each other, so ids of 0 and -1 give two failures.
            RuleFor(p => p.SupplierInvoiceId).GreaterThan(0).WithMessage("Debe especificar el idententificador del registro");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
