/*
 * Rejects a cancel request whose invoice id or logged user id is not positive, or whose document
 * name is too long; Invoice must be non-null because every rule reads through it.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;
public class ClientInvoiceSetCanceledValidator : AbstractValidator<ClientInvoiceSetCanceledInputPort>
{
	public ClientInvoiceSetCanceledValidator()
	{
		RuleFor(p => p.Invoice.InvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador de la factura");
		// An unset DateTime has year 1 and fails, so 1991 is the earliest year accepted.
		RuleFor(p => p.Invoice.CanceledDate.Year).GreaterThan(1990).WithMessage("Debe especificar una fecha válida");
		RuleFor(p => p.Invoice.CanceledDocument).MaximumLength(180).WithMessage("El nombre del archivo no puede exceder de 150 caracteres");
		RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
	}
}
