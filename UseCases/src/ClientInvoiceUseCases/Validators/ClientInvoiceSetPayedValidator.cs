/*
 * Accepts a mark-as-paid request only when the record id and the logged user id are both above
 * zero.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;
public class ClientInvoiceSetPayedValidator : AbstractValidator<ClientInvoiceSetPayedInputPort>
{
	public ClientInvoiceSetPayedValidator()
	{
		RuleFor(P => P.InvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
		RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
	}
}
