/*
 * Validates the by-id request. SupplierEvaluationId must be greater than zero, so a default or
 * negative id is rejected with one message.
 */
using FluentValidation;
using UseCases.SupplierEvaluationUseCases.Requests;

namespace UseCases.SupplierEvaluationUseCases.Validators;

public class SupplierEvaluationByIdValidator : AbstractValidator<SupplierEvaluationByIdInputPort>
{
    public SupplierEvaluationByIdValidator()
    {
        RuleFor(p => p.SupplierEvaluationId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
    }
}
