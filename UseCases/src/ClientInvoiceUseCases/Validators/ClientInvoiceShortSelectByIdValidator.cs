/*
 * Rejects a short lookup by id unless the client invoice id is positive, so the default of zero
 * fails.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;
public class ClientInvoiceShortSelectByIdValidator : AbstractValidator<ClientInvoiceShortSelectByIdInputPort>
{
	public ClientInvoiceShortSelectByIdValidator()
	{
		RuleFor(p => p.ClientInvoiceId)
			.GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
	}
}
