/*
 * Validates the advanced-list request. It passes only when SupplierId is greater than zero, so a
 * zero or negative id fails with one message.
 */
using FluentValidation;
using UseCases.SupplierEvaluationUseCases.Requests;

namespace UseCases.SupplierEvaluationUseCases.Validators;

public class SupplierEvaluationAdvancedListValidator : AbstractValidator<SupplierEvaluationAdvancedListInputPort>
{
    public SupplierEvaluationAdvancedListValidator()
    {
        RuleFor(p => p.SupplierId).GreaterThan(0).WithMessage("Debe especificar el identificador del proveedor");
    }
}
