/*
 * Rejects a project-scoped list request unless its ProjectId is above zero, so 0 or any negative
 * id fails with the given message.
 */
using UseCases.RecognizanceUseCases.Requests;

using FluentValidation;

namespace UseCases.RecognizanceUseCases.Validators;

public class RecognizanceByProjectSimpleListValidator : AbstractValidator<RecognizanceByProjectSimpleListInputPort>
{
    public RecognizanceByProjectSimpleListValidator()
    {
        RuleFor  (p => p.ProjectId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del proyecto");
    }
}
