/*
 * Rejects an advanced-list request for invoice details unless it names an invoice master id above
 * zero, so 0 or any negative id fails with the message below.
 */
using FluentValidation;
using UseCases.ClientInvoiceDetailUseCases.Requests;

namespace UseCases.ClientInvoiceDetailUseCases.Validators;

public class ClientInvoiceDetailAdvancedListValidator : AbstractValidator<ClientInvoiceDetailAdvancedListInputPort>
{
    #region Constructors

    public ClientInvoiceDetailAdvancedListValidator()
    {
        RuleFor(p => p.ClientInvoiceMasterId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador de la factura");
    }

    #endregion
}
