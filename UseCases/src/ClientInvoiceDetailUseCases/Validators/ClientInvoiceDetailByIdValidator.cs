/*
 * Accepts a by-id request for a single invoice detail only when its detail id is positive; 0 or -1
 * produce the one validation message.
 */
using FluentValidation;
using UseCases.ClientInvoiceDetailUseCases.Requests;

namespace UseCases.ClientInvoiceDetailUseCases.Validators;

public class ClientInvoiceDetailByIdValidator : AbstractValidator<ClientInvoiceDetailByIdInputPort>
{
    #region Constructors

    public ClientInvoiceDetailByIdValidator()
    {
        RuleFor(p => p.ClientInvoiceDetailId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del registro");
    }

    #endregion
}
