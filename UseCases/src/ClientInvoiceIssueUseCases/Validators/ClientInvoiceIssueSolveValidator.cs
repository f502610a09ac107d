/*
 * Applies the delete validator's positive-id checks to a solve request, and reports each failing
 * id separately.
 */
using FluentValidation;
using UseCases.ClientInvoiceIssueUseCases.Requests;

namespace UseCases.ClientInvoiceIssueUseCases.Validators;

public class ClientInvoiceIssueSolveValidator : AbstractValidator<ClientInvoiceIssueSolveInputPort>
{
    public ClientInvoiceIssueSolveValidator()
    {
        RuleFor(p => p.ClientInvoiceIssueId).GreaterThan(0).WithMessage("Debe especificar el identificador de la observación de la solicitud de factura");
        // The rules run independently, so a request with both ids at 0 produces two errors.
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
