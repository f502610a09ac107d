/*
 * Validates deletion of an invoice master record, requiring a positive record id and a positive
 * logged user id; zero or a negative value fails with the given message.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;

public class ClientInvoiceMasterDeleteValidator : AbstractValidator<ClientInvoiceMasterDeleteInputPort>
{
    public ClientInvoiceMasterDeleteValidator()
    {
        RuleFor(p => p.ClientInvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
