/*
 * Validates a payment-deletion request by requiring both the invoice identifier and the
 * authenticated user identifier; each missing or default value yields its own Spanish message.
 */
using FluentValidation;
using UseCases.ClientInvoicePaymentUseCases.Requests;

namespace UseCases.ClientInvoicePaymentUseCases.Validators
{
    public class ClientInvoicePaymentDeleteValidator:AbstractValidator<ClientInvoicePaymentDeleteInputPort>
    {
        public ClientInvoicePaymentDeleteValidator() 
        {
            RuleFor(x => x.ClientInvoiceId).NotEmpty().WithMessage("Debe especificar el identificador de la factura");
            RuleFor(x => x.LoggedUserId).NotEmpty().WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
