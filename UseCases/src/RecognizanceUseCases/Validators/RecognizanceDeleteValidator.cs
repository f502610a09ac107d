/*
 * Accepts a delete request only when both the record id and the authenticated user id are above
 * zero; 0 or a negative value fails that rule.
 */
using UseCases.RecognizanceUseCases.Requests;

using FluentValidation;

namespace UseCases.RecognizanceUseCases.Validators;

public class RecognizanceDeleteValidator : AbstractValidator<RecognizanceDeleteInputPort>
{
    public RecognizanceDeleteValidator()
    {
        RuleFor(p => p.RecognizanceId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        // Each rule is checked on its own, so a request with both ids at 0 yields two messages.
        RuleFor  (p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
