/*
 * Checks an update request with the same nested SupplierEvaluationValidator as creation, but
 * demands a positive evaluation Id instead of a supplier id, plus a positive logged-in user id.
 */
using FluentValidation;
using UseCases.SupplierEvaluationUseCases.Requests;

namespace UseCases.SupplierEvaluationUseCases.Validators;

public class SupplierEvaluationUpdateValidator : AbstractValidator<SupplierEvaluationUpdateInputPort>
{
    public SupplierEvaluationUpdateValidator()
    {
        RuleFor(p => p.SupplierEvaluation)
            .SetValidator(new SupplierEvaluationValidator());

        RuleFor(p => p.SupplierEvaluation.Id)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");

        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
