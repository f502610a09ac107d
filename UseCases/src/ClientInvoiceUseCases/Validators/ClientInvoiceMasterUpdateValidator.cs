/*
 * Validates an invoice master update by running the shared field rules on the nested data, and by
 * requiring a positive record id and logged user id.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;

public class ClientInvoiceMasterUpdateValidator : AbstractValidator<ClientInvoiceMasterUpdateInputPort>
{
    public ClientInvoiceMasterUpdateValidator()
    {
        RuleFor(p => p.ClientInvoice).SetValidator(new ClientInvoiceMasterValidator());
        // The shared validator has no Id rule, so the update's target id is checked only here.
        RuleFor(p => p.ClientInvoice.Id).GreaterThan(0).WithMessage("Debe especificar el identificador de la factura o solicitud de factura");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
