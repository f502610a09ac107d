/*
 * Validates a by-id lookup of an invoice master record, requiring both the logged user id and the
 * record id.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;

public class ClientInvoiceMasterByIdValidator : AbstractValidator<ClientInvoiceMasterByIdInputPort>
{
    public ClientInvoiceMasterByIdValidator()
    {
        // NotEmpty rejects only the default value, so a negative numeric id would pass here,
        // unlike the GreaterThan(0) checks in the other validators.
        RuleFor(p => p.LoggedUserId).NotEmpty().WithMessage("Debe especificar el identificador del usuario autenticado");
        RuleFor(p => p.ClientInvoiceId).NotEmpty().WithMessage("Debe especificar el identificador del registro");
    }
}
