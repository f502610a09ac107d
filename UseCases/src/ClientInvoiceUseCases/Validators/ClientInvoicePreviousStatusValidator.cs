/*
 * Validates a return to the previous status for an invoice, requiring a positive invoice id and a
 * positive logged user id.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;

public class ClientInvoicePreviousStatusValidator : AbstractValidator<ClientInvoicePreviousStatusInputPort>
{
    public ClientInvoicePreviousStatusValidator()
    {
        RuleFor(p => p.InvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
