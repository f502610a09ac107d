/*
 * Rejects a grand-total request whose InvoiceId is zero or negative, so only a positive invoice
 * request identifier reaches the handler.
 */
using FluentValidation;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Validators;

public class FinancialReportGrandTotalValidator : AbstractValidator<FinancialReportGrandTotalInputPort>
{
    public FinancialReportGrandTotalValidator()
    {
        RuleFor(p => p.InvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador de la solicitud de factura");
    }
}
