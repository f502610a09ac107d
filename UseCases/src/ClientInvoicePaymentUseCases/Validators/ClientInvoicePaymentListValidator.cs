/*
 * Requires a payment-list request to carry a non-empty ClientInvoiceId; a missing or default id
 * fails with a Spanish message.
 */
using FluentValidation;
using UseCases.ClientInvoicePaymentUseCases.Requests;

namespace UseCases.ClientInvoicePaymentUseCases.Validators
{
    public class ClientInvoicePaymentListValidator:AbstractValidator<ClientInvoicePaymentListInputPort>
    {
        public ClientInvoicePaymentListValidator() 
        {
            RuleFor(x => x.ClientInvoiceId).NotEmpty().WithMessage("Debe especificar el identificador de la factura");
        }
    }
}
