/*
 * Holds the field rules shared by Section1 create and update requests, which attach it to their
 * Section1 payload through SetValidator.
 */
using FluentValidation;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section1;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Validators;

public class FinancialReportSection1Validator : AbstractValidator<FinancialReportSection1CommonEditableData>
{
    public FinancialReportSection1Validator()
    {
        // NotEmpty rejects null, empty and whitespace-only descriptions.
        RuleFor(p => p.Description).NotEmpty().WithMessage("Debe especificar la descripción");

        RuleFor(p => p.BusinessUnitId).GreaterThan(0).WithMessage("Debe especifiacr la unidad de negocio");

        RuleFor(p => p.ProjectId).GreaterThan(0).WithMessage("Debe especificar el proyecto");

        // Every identifier rule uses GreaterThan(0), so a default value of zero counts as not
        // specified.
        RuleFor(p => p.ClientPaymentId).GreaterThan(0).WithMessage("Debe especificar el pago programado del cliente");
    }
}
