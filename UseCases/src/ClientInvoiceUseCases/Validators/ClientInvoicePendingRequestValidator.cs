/*
 * Validates an action on a pending invoice request: the request id and the logged user id must
 * both be greater than zero, so 0 or any negative value fails.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;

public class ClientInvoicePendingRequestValidator : AbstractValidator<ClientInvoicePendingRequestInputPort>
{
    public ClientInvoicePendingRequestValidator()
    {
        RuleFor(p => p.ClientInvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador de la solicitud de factura");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
