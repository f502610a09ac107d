/*
 * Checks a payment-update request with the shared field rules on Model plus a non-empty Model.Id
 * and LoggedUserId.
 */
using FluentValidation;
using UseCases.ClientInvoicePaymentUseCases.Requests;

namespace UseCases.ClientInvoicePaymentUseCases.Validators
{
    public class ClientInvoicePaymentUpdateValidator:AbstractValidator<ClientInvoicePaymentUpdateInputPort>
    {
        public ClientInvoicePaymentUpdateValidator() 
        {
            RuleFor(x => x.Model).SetValidator(new ClientInvoicePaymentValidator());
            // Where creation checks the invoice id, update checks the payment's own Id.
            RuleFor(x => x.Model.Id).NotEmpty().WithMessage("Debe especificar el identificador del registro");
            RuleFor(p => p.LoggedUserId).NotEmpty().WithMessage("Debe esoecificar el identificador del usuario autenticado");
        }
    }
}
