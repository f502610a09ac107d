/*
 * Validates a report request for a client invoice; only the invoice id is checked, and there is no
 * logged user id rule.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;

public class ClientInvoiceReportValidator : AbstractValidator<ClientInvoiceReportInputPort>
{
    public ClientInvoiceReportValidator()
    {
        RuleFor(p => p.ClientInvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador de la factura del cliente");
    }
}
