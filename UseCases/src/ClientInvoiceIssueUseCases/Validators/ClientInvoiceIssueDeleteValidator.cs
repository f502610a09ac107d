/*
 * Checks a delete request before it is used: both ids must be positive, and each failing rule adds
 * its own Spanish message.
 */
using FluentValidation;
using UseCases.ClientInvoiceIssueUseCases.Requests;

namespace UseCases.ClientInvoiceIssueUseCases.Validators;

public class ClientInvoiceIssueDeleteValidator : AbstractValidator<ClientInvoiceIssueDeleteInputPort>
{
    public ClientInvoiceIssueDeleteValidator()
    {
        // Zero fails as well as negatives, so an id left at its default of 0 is rejected.
        RuleFor(p => p.ClientInvoiceIssueId).GreaterThan(0).WithMessage("Debe especificar el identificador de la observación de la solicitud de factura");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
