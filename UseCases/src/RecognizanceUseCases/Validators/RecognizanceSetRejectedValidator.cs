/*
 * Guards the reject request by requiring a positive record id and a positive authenticated user
 * id, and reports each missing identifier with its own message.
 */
using UseCases.RecognizanceUseCases.Requests;

using FluentValidation;

namespace UseCases.RecognizanceUseCases.Validators;

public class RecognizanceSetRejectedValidator : AbstractValidator<RecognizanceSetRejectedInputPort>
{
    public RecognizanceSetRejectedValidator()
    {
        RuleFor(p => p.RecognizanceId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        // Zero counts as missing, because GreaterThan(0) fails for 0 as well as for negative ids.
        RuleFor  (p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
