/*
 * Checks a Section1 lookup request: Section1Id must be greater than zero, otherwise
 * FluentValidation reports the record-identifier message.
 */
using FluentValidation;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Validators;

public class FinancialReportSection1ByIdValidator : AbstractValidator<FinancialReportSection1ByIdInputPort>
{
    public FinancialReportSection1ByIdValidator()
    {
        RuleFor(p => p.Section1Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
    }
}
