/*
 * Guards the request that returns a record to pending by requiring a record id and an
 * authenticated user id, both strictly greater than zero.
 */
using UseCases.RecognizanceUseCases.Requests;

using FluentValidation;

namespace UseCases.RecognizanceUseCases.Validators;

public class RecognizanceSetPendingValidator : AbstractValidator<RecognizanceSetPendingInputPort>
{
    public RecognizanceSetPendingValidator()
    {
        RuleFor(p => p.RecognizanceId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        // Checked separately from the record id, so a negative user id such as -1 fails here even
        // when RecognizanceId is valid.
        RuleFor  (p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
