/*
 * Validates a list request scoped to one supplier within one project: SupplierId and ProjectId
 * must both be positive, and each failing id gives its own message, so ProjectId 0 alone yields
 * one error.
 */
using FluentValidation;
using UseCases.ProjectSupplierPaymentUseCases.Requests;

namespace UseCases.ProjectSupplierPaymentUseCases.Validators
{
    public class ProjectSupplierPaymentSimpleListValidator : AbstractValidator<ProjectSupplierPaymentSimpleListInputPort>
    {
        public ProjectSupplierPaymentSimpleListValidator()
        {
            RuleFor(p => p.SupplierId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del proveedor");

            RuleFor(p => p.ProjectId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del proyecto");
        }
    }
}
