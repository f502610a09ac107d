/*
 * Validates a refundable-payments simple list request with the same three checks as
 * ClientPaymentSimpleListValidator: project and invoice ids must be above zero and a period must
 * be present.
 */
using FluentValidation;
using UseCases.ProjectClientPaymentUseCases.Requests;

namespace UseCases.ProjectClientPaymentUseCases.Validators
{
    public class ProjectClientPaymentRefundableSimpleListValidator : AbstractValidator<ProjectClientPaymentRefundableSimpleListInputPort>
    {
        public ProjectClientPaymentRefundableSimpleListValidator()
        {
            RuleFor(p => p.ProjectId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del proyecto");
            // Only null fails; NotNull does not look at the period's content.
            RuleFor(p => p.Period)
                .NotNull().WithMessage("Debe especificar el periodo de la factura");
            RuleFor(p => p.InvoiceId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador de la factura");
        }
    }
}
