/*
 * Guards the request that rejects a pending request on a record, requiring both the record id and
 * the authenticated user id to be above zero.
 */
using UseCases.RecognizanceUseCases.Requests;

using FluentValidation;

namespace UseCases.RecognizanceUseCases.Validators;

public class RecognizanceSetRequestRejectedValidator : AbstractValidator<RecognizanceSetRequestRejectedInputPort>
{
    public RecognizanceSetRequestRejectedValidator()
    {
        RuleFor(p => p.RecognizanceId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        // Runs on its own, so a valid RecognizanceId does not hide a LoggedUserId of 0.
        RuleFor  (p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
