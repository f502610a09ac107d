/*
 * Holds the field rules for Section2 editable data: a length cap on the invoice number, plus
 * positive supplier, project and client-payment identifiers.
 */
using FluentValidation;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section2;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Validators;

public class FinancialReportSection2Validator : AbstractValidator<FinancialReportSection2CommonEditableData>
{
    public FinancialReportSection2Validator()
    {
        // Only length is limited, so an empty invoice number passes, and MaximumLength lets null
        // through. Fifty characters is accepted, and fifty-one fails.
        RuleFor(p => p.Invoice).MaximumLength(50).WithMessage("El número de factura no puede exceder de 50 caracteres");

        RuleFor(p => p.SupplierId).GreaterThan(0).WithMessage("Debe especificar el proveedor");

        RuleFor(p => p.ProjectId).GreaterThan(0).WithMessage("Debe especificar el proyecto");

        RuleFor(p => p.ClientPaymentId).GreaterThan(0).WithMessage("Debe especificar el pago programado del cliente");
    }
}
