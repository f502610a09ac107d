/*
 * Checks a Section2 lookup request: Section2Id must be greater than zero, otherwise the
 * record-identifier message is reported.
 */
using FluentValidation;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Validators;

public class FinancialReportSection2ByIdValidator : AbstractValidator<FinancialReportSection2ByIdInputPort>
{
    public FinancialReportSection2ByIdValidator()
    {
        RuleFor(p => p.Section2Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
    }
}
