/*
 * Accepts a delete request only when both the evaluation id and the logged-in user id are greater
 * than zero; no other field is checked.
 */
using FluentValidation;
using UseCases.SupplierEvaluationUseCases.Requests;

namespace UseCases.SupplierEvaluationUseCases.Validators;

public class SupplierEvaluationDeleteValidator : AbstractValidator<SupplierEvaluationDeleteInputPort>
{
    public SupplierEvaluationDeleteValidator()
    {
        RuleFor(p => p.SupplierEvaluationId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");

        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
