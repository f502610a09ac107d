/*
 * Validates a by-id lookup request: FluentValidation fails it when the record id is zero or
 * negative, reporting a Spanish message.
 */
using FluentValidation;
using UseCases.RecognizanceUseCases.Requests;

namespace UseCases.RecognizanceUseCases.Validators;

public class RecognizanceByIdValidator : AbstractValidator<RecognizanceByIdInputPort>
{
    public RecognizanceByIdValidator()
    {
        RuleFor(p => p.RecognizanceId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
    }
}
