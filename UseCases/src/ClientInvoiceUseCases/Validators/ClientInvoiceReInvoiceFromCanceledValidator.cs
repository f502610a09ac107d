/*
 * Validates re-invoicing from a canceled invoice. The canceled invoice's id and the logged user id
 * must be positive, and each fails on its own with its own message.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;

public class ClientInvoiceReInvoiceFromCanceledValidator : AbstractValidator<ClientInvoiceReInvoiceFromCanceledInputPort>
{
    public ClientInvoiceReInvoiceFromCanceledValidator()
    {
        RuleFor(p => p.InvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador de la factura cancelada");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
