/*
 * Validates a Section1 create request by applying the shared Section1 field rules to its payload,
 * then adding the creation-specific checks for a positive InvoiceMasterId and a positive logged-in
 * user identifier.
 */
using FluentValidation;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Validators;

public class FinancialReportSection1CreateValidator : AbstractValidator<FinancialReportSection1CreateInputPort>
{
    public FinancialReportSection1CreateValidator()
    {
        RuleFor(p => p.Section1).SetValidator(new FinancialReportSection1Validator());

        // Create checks the parent InvoiceMasterId, whereas the update validator checks
        // Section1.Id instead.
        RuleFor(p => p.Section1.InvoiceMasterId).GreaterThan(0).WithMessage("Debe especificar el identificador de la solicitud de factura");

        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
