/*
 * Checks an update request in three rules: the id inside UpdateData must be above zero, the rest
 * of UpdateData goes through RecognizanceValidator, and LoggedUserId must be above zero.
 */
using UseCases.RecognizanceUseCases.Requests;

using FluentValidation;

namespace UseCases.RecognizanceUseCases.Validators;

public class RecognizanceUpdateValidator : AbstractValidator<RecognizanceUpdateInputPort>
{
    public RecognizanceUpdateValidator()
    {
        // Unlike the create rules, the id carried inside the payload is required to be greater
        // than zero here.
        RuleFor(p => p.UpdateData.Id)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.UpdateData).SetValidator(new RecognizanceValidator());

        // Checked on its own, so a LoggedUserId of 0 adds a message even when UpdateData passes.
        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
