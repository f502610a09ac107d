/*
 * Checks a create request by passing CreateData to RecognizanceValidator and requiring the
 * authenticated user's id to be above zero.
 */
using UseCases.RecognizanceUseCases.Requests;

using FluentValidation;

namespace UseCases.RecognizanceUseCases.Validators;

public class RecognizanceCreateValidator : AbstractValidator<RecognizanceCreateInputPort>
{
    public RecognizanceCreateValidator()
    {
        // Failures raised by the nested RecognizanceValidator are reported for CreateData, next to
        // any failure from the user id rule.
        RuleFor  (p => p.CreateData).SetValidator(new RecognizanceValidator());
        RuleFor  (p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
