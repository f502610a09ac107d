/*
 * Validates a Section1 list request keyed by ClientInvoiceId. A zero or negative value yields the
 * request-identifier error, so listing only runs for a positive invoice request.
 */
using FluentValidation;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Validators;

public class FinancialReportSection1ListValidator : AbstractValidator<FinancialReportSection1ListInputPort>
{
    public FinancialReportSection1ListValidator()
    {
        RuleFor(p => p.ClientInvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador de la solicitus de factura");
    }
}
