/*
 * Allows a financial report request only for a positive invoice id, so zero or negative ids are
 * rejected.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;
public class FinancialReportSelectValidator : AbstractValidator<FinancialReportSelectInputPort>
{
	public FinancialReportSelectValidator()
	{
		RuleFor(p => p.InvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador de la factura");
	}
}
