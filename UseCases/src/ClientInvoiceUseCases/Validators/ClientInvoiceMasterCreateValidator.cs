/*
 * Validates creation of an invoice master. The nested editable data goes through the shared field
 * rules, and the logged user id must be positive.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;

public class ClientInvoiceMasterCreateValidator : AbstractValidator<ClientInvoiceMasterCreateInputPort>
{
    public ClientInvoiceMasterCreateValidator()
    {
        RuleFor(p => p.ClientInvoice).SetValidator(new ClientInvoiceMasterValidator());
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
