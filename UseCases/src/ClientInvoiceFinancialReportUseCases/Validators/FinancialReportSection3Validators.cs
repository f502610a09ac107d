/*
 * Validates the section-3 requests that look up or update data for a client invoice; each needs a
 * positive invoice id.
 */
using FluentValidation;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section3;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Validators
{
    public class FinancialReportSection3ByInvoiceValidator : AbstractValidator<FinancialReportSection3ByInvoiceInputPort>
    {
        public FinancialReportSection3ByInvoiceValidator()
        {
            RuleFor(p => p.ClientInvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador de la solicitud de factura");
        }
    }

    public class FinancialReportSection3UpdateValidator : AbstractValidator<FinancialReportSection3UpdateInputPort>
    {
        public FinancialReportSection3UpdateValidator()
        {
            RuleFor(p => p.InvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador de la solicitud de factura");
            RuleFor(p => p.Description).MaximumLength(150).WithMessage("La descripción del Markup no puede exceder de 150 caracteres");
            // The description is required only when the markup is positive. For example, a markup
            // of 0 with an empty description passes, but a markup of 5 with an empty description
            // fails. The 150-character limit above applies whatever the markup is.
            RuleFor(p => p.Description).NotEmpty().WithMessage("Debe especificar la descripción del Markup si especifica un valor de porcentaje")
                .When(p => p.Markup > 0);
        }
    }
}
