/*
 * Validates the rejection of an invoice request: the record id and the logged user id must each be
 * greater than zero.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;

public class ClientInvoiceRejectRequestValidator : AbstractValidator<ClientInvoiceRejectRequestInputPort>
{
    public ClientInvoiceRejectRequestValidator()
    {
        RuleFor(p => p.ClientInvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
