/*
 * Requires both the Section1 record identifier and the authenticated user's identifier to be
 * positive before a delete proceeds. The two rules are evaluated independently, so both messages
 * can come back together.
 */
using FluentValidation;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Validators;

public class FinancialReportSection1DeleteValidator : AbstractValidator<FinancialReportSection1DeleteInputPort>
{
    public FinancialReportSection1DeleteValidator()
    {
        RuleFor(p => p.Section1Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");

        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
