/*
 * Checks a request to delete an invoice detail: both the detail id and the logged user id must be
 * greater than zero, and each failing rule reports its own message.
 */
using FluentValidation;
using UseCases.ClientInvoiceDetailUseCases.Requests;

namespace UseCases.ClientInvoiceDetailUseCases.Validators;

public class ClientInvoiceDetailDeleteValidator : AbstractValidator<ClientInvoiceDetailDeleteInputPort>
{
    #region Constructors

    public ClientInvoiceDetailDeleteValidator()
    {
        RuleFor(p => p.ClientInvoiceDetailId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del usuario autenticado");
    }

    #endregion
}
