/*
 * Validates a Section1 update by running the shared field rules on the payload, then requiring a
 * positive record Id and a positive logged-in user identifier.
 */
using FluentValidation;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Validators;

public class FinancialReportSection1UpdateValidator : AbstractValidator<FinancialReportSection1UpdateInputPort>
{
    public FinancialReportSection1UpdateValidator()
    {
        RuleFor(p => p.Section1).SetValidator(new FinancialReportSection1Validator());

        // Update targets an existing record, so it checks the payload's own Id rather than
        // InvoiceMasterId, as the create validator does.
        RuleFor(p => p.Section1.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");

        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
