/*
 * Rejects a create request unless the nested evaluation passes SupplierEvaluationValidator and
 * both the supplier id and the logged-in user id are positive.
 */
using FluentValidation;
using UseCases.SupplierEvaluationUseCases.Requests;

namespace UseCases.SupplierEvaluationUseCases.Validators;

public class SupplierEvaluationCreateValidator : AbstractValidator<SupplierEvaluationCreateInputPort>
{
    public SupplierEvaluationCreateValidator()
    {
        RuleFor(p => p.SupplierEvaluation)
            .SetValidator(new SupplierEvaluationValidator());

        // GreaterThan(0) fails zero and negatives, so a SupplierId of 0 is rejected.
        RuleFor(p => p.SupplierEvaluation.SupplierId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del proveedor");

        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
