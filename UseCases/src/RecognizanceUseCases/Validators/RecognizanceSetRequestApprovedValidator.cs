/*
 * Guards the request that approves a pending request on a record, requiring both the record id and
 * the authenticated user id to be above zero.
 */
using UseCases.RecognizanceUseCases.Requests;

using FluentValidation;

namespace UseCases.RecognizanceUseCases.Validators;

public class RecognizanceSetRequestApprovedValidator : AbstractValidator<RecognizanceSetRequestApprovedInputPort>
{
    public RecognizanceSetRequestApprovedValidator()
    {
        RuleFor(p => p.RecognizanceId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        // Runs on its own, so RecognizanceId 0 and LoggedUserId 0 together produce two separate
        // messages.
        RuleFor  (p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
