/*
 * Guards the request that marks a record as requested, requiring a positive record id and a
 * positive authenticated user id.
 */
using UseCases.RecognizanceUseCases.Requests;

using FluentValidation;

namespace UseCases.RecognizanceUseCases.Validators;

public class RecognizanceSetRequestedValidator : AbstractValidator<RecognizanceSetRequestedInputPort>
{
    public RecognizanceSetRequestedValidator()
    {
        RuleFor(p => p.RecognizanceId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        // Runs on its own, so a LoggedUserId of 0 fails here even when RecognizanceId is valid.
        RuleFor  (p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
