/*
 * Checks payment data before an update: the invoice id and logged user id must be positive, and
 * the PDF and XML complement file names at most 180 characters.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;
public class ClientInvoiceUpdatePaymentInfoValidator : AbstractValidator<ClientInvoiceUpdatePaymentInfoInputPort>
{
	public ClientInvoiceUpdatePaymentInfoValidator()
	{
		RuleFor(p => p.PaymentData.InvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador de la factura");
		// Each name is checked separately, so a 181-character XML name fails even when the PDF
		// name is valid.
		RuleFor(p => p.PaymentData.PaymentComplementPdf).MaximumLength(180).WithMessage("El nombre del archivo PDF del complemento de pago no puede exceder de 150 caracteres");
		RuleFor(p => p.PaymentData.PaymentComplementXml).MaximumLength(180).WithMessage("El nombre del archivo XML del complemento de pago no puede exceder de 150 caracteres");
		RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
	}
}
