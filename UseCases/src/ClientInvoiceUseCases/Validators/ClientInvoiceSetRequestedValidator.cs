/*
 * Accepts a mark-as-requested request only when the record id and the logged user id are both
 * positive, and each failing rule adds its own message.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;
public class ClientInvoiceSetRequestedValidator : AbstractValidator<ClientInvoiceSetRequestedInputPort>
{
	public ClientInvoiceSetRequestedValidator()
	{
		RuleFor(p => p.InvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
		RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
	}
}
