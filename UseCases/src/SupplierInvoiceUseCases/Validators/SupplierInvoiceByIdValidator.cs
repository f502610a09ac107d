/*
 * Validates a by-id lookup input: LoggedUserId and SupplierInvoiceId must each be at least 1.
 */
using FluentValidation;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace UseCases.SupplierInvoiceUseCases.Validators
{
    public class SupplierInvoiceByIdValidator : AbstractValidator<SupplierInvoiceByIdInputPort>
    {
        public SupplierInvoiceByIdValidator()
        {
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
            // Checked even when the user id rule above has already failed.
            RuleFor(p => p.SupplierInvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        }
    }
}
