/*
 * Field rules shared by the create and update validators through SetValidator; every rule is
 * evaluated, so one request can collect several messages.
 */
using FluentValidation;
using UseCasesDTOs.ClientInvoicePaymentDtos;

namespace UseCases.ClientInvoicePaymentUseCases.Validators
{
    public class ClientInvoicePaymentValidator:AbstractValidator<ClientInvoicePaymentCommonEditableData>
    {
        public ClientInvoicePaymentValidator() 
        {
            RuleFor(x => x.PaymentDate).NotEmpty().WithMessage("Debe especificar la fecha del pago");
            // MaximumLength counts the characters of the file name, and a null value passes this
            // rule.
            RuleFor(x => x.PaymentComplementPdf).MaximumLength(180).WithMessage("El nombre del archivo PDF del complemento de pago no puede exceder de 150 caracteres");
            RuleFor(x => x.PaymentComplementXml).MaximumLength(180).WithMessage("El nombre del archivo XML del complemento de pago no puede exceder de 150 caracteres");
            RuleFor(x => x.CurrencyTypeId).NotEmpty().WithMessage("Debe especificar el tipo de moneda del pago");
            // NotEmpty rejects null and default values, so here and below an amount or rate left
            // at its default (for numbers, zero) fails just like a missing one.
            RuleFor(x => x.InvoicePayed).NotEmpty().WithMessage("Debe especificar el monto pagado en la moneda de la factura");
            RuleFor(x => x.AmountPayed).NotEmpty().WithMessage("Debe especificar el monto pagado en la moneda dl pago");
            RuleFor(x => x.ExchangeRate).NotEmpty().WithMessage("Debe especificar el tipo de cambio");
        }
    }
}
