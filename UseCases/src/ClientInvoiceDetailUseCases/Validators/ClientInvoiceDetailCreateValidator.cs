/*
 * Validates a request to create an invoice detail by running the shared description and amount
 * rules through the child validator, then requiring a positive parent invoice id and a positive
 * logged user id.
 */
using FluentValidation;
using UseCases.ClientInvoiceDetailUseCases.Requests;

namespace UseCases.ClientInvoiceDetailUseCases.Validators;

public class ClientInvoiceDetailCreateValidator : AbstractValidator<ClientInvoiceDetailCreateInputPort>
{
    #region Constructors

    public ClientInvoiceDetailCreateValidator()
    {
        RuleFor(p => p.Detail)
            .SetValidator(new ClientInvoiceDetailValidator());
        // Unlike the update validator, this does not check the detail's own Id; only the parent
        // invoice id is required.
        RuleFor(p => p.Detail.ClientInvoiceMasterId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador de la factura");
        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0)
            .WithMessage("Debe esoecificar el identificador del usuario autenticado");
    }

    #endregion
}
