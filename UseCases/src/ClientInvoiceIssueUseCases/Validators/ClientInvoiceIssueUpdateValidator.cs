/*
 * Checks an update request: the nested issue needs a positive id and a description, and the
 * logged-in user id must be positive. Every rule is evaluated, and all failures are reported
 * together.
 */
using FluentValidation;
using UseCases.ClientInvoiceIssueUseCases.Requests;

namespace UseCases.ClientInvoiceIssueUseCases.Validators;

public class ClientInvoiceIssueUpdateValidator : AbstractValidator<ClientInvoiceIssueUpdateInputPort>
{
    public ClientInvoiceIssueUpdateValidator()
    {
        RuleFor(p => p.ClientInvoiceIssue.Id).GreaterThan(0).WithMessage("Debe especificar el identificador de la observación de la solicitud de factura");
        // NotEmpty rejects null, empty and whitespace-only text.
        RuleFor(p => p.ClientInvoiceIssue.Description).NotEmpty().WithMessage("Debe especificar la descripción de la observación de la solicitud de factura");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario registrado");
    }
}
