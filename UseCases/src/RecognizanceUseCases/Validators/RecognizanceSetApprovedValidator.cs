/*
 * Guards the approve request by requiring a record id and an authenticated user id that are both
 * greater than zero, each with its own message.
 */
using UseCases.RecognizanceUseCases.Requests;

using FluentValidation;

namespace UseCases.RecognizanceUseCases.Validators;

public class RecognizanceSetApprovedValidator : AbstractValidator<RecognizanceSetApprovedInputPort>
{
    public RecognizanceSetApprovedValidator()
    {
        RuleFor(p => p.RecognizanceId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        // Each rule is checked on its own, so RecognizanceId 5 with LoggedUserId 0 fails only this
        // rule.
        RuleFor  (p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
