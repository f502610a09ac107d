/*
 * Rejects a by-id request whose ClientInvoicePaymentId is missing or holds its type's default
 * value, returning a Spanish message that the record identifier is required.
 */
using FluentValidation;
using UseCases.ClientInvoicePaymentUseCases.Requests;

namespace UseCases.ClientInvoicePaymentUseCases.Validators
{
    public class ClientInvoicePaymentByIdValidator:AbstractValidator<ClientInvoicePaymentByIdInputPort>
    {
        public ClientInvoicePaymentByIdValidator() 
        {
            RuleFor(x => x.ClientInvoicePaymentId).NotEmpty().WithMessage("Debe especificar el identificador del registro");
        }
    }
}
