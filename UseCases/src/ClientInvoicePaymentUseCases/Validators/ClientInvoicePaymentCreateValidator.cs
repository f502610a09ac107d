/*
 * Checks a payment-creation request by running the shared payment-field rules on Model, then
 * requiring a non-empty invoice id and authenticated user id.
 */
using FluentValidation;
using UseCases.ClientInvoicePaymentUseCases.Requests;

namespace UseCases.ClientInvoicePaymentUseCases.Validators
{
    public class ClientInvoicePaymentCreateValidator:AbstractValidator<ClientInvoicePaymentCreateInputPort>
    {
        public ClientInvoicePaymentCreateValidator() 
        {
            // The same shared field rules are applied by the update validator.
            RuleFor(x => x.Model).SetValidator(new ClientInvoicePaymentValidator());
            RuleFor(x => x.Model.ClientInvoiceId).NotEmpty().WithMessage("Debe especificar el identificador de la factura");
            RuleFor(x => x.LoggedUserId).NotEmpty().WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
