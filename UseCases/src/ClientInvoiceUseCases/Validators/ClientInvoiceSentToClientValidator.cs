/*
 * Validates marking an invoice as sent to the client, requiring positive invoice and user ids and
 * a plausible send date.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;

public class ClientInvoiceSentToClientValidator : AbstractValidator<ClientInvoiceSentToClientInputPort>
{
    public ClientInvoiceSentToClientValidator()
    {
        RuleFor(p => p.InvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador de la factura");
        // Only the year is checked, so an unset date (year 1) or any date in 1990 fails, while 1
        // January 1991 passes.
        RuleFor(p => p.SentToClientDate.Year).GreaterThan(1990).WithMessage("Debe especificar una fecha válida");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
