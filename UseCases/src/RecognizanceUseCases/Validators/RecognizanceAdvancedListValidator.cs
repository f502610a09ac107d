/*
 * Rejects list requests whose logged-in user id is zero or negative, using a FluentValidation rule
 * that reports a Spanish error message.
 */
using FluentValidation;
using UseCases.RecognizanceUseCases.Requests;

namespace UseCases.RecognizanceUseCases.Validators;

public class RecognizanceAdvancedListValidator : AbstractValidator<RecognizanceAdvancedListInputPort>
{
    public RecognizanceAdvancedListValidator()
    {
        RuleFor(p => p.LoggedUserId).GreaterThan(0)
            .WithMessage("Debe especificar el identificaor del usuario autenticado");
    }
}
