/*
 * Checks issued-invoice data before an update: the record and user ids must be positive, the
 * invoice number non-empty, the issue year after 1990, and the PDF and XML file names at most 180
 * characters.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;
public class ClientInvoiceUpdateIssuedInfoValidator : AbstractValidator<ClientInvoiceUpdateIssuedInfoInputPort>
{
	public ClientInvoiceUpdateIssuedInfoValidator()
	{
		RuleFor(P => P.IssuedData.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
		RuleFor(p => p.IssuedData.InvoiceNumber).NotEmpty().WithMessage("Debe especificar el folio de la factura");
		// An unset issue date has year 1 and fails, so 1991 is the first year accepted.
		RuleFor(p => p.IssuedData.IssuedDate.Year).GreaterThan(1990).WithMessage("Debe especificar una fecha de emisión válida");
		RuleFor(p => p.IssuedData.InvoicePdf).MaximumLength(180).WithMessage("El archivo no puede exceder de 150 caracteres");
		RuleFor(p => p.IssuedData.InvoiceXml).MaximumLength(180).WithMessage("El archivo no puede exceder de 150 caracteres");
		RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
	}
}
