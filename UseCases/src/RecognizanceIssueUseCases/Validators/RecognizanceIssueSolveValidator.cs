/*
 * Checks a solve request: RecognizanceIssueId and LoggedUserId must both be greater than zero, and
 * each failure has its own message.
 */
using FluentValidation;
using System.Net.Http.Headers;
using UseCases.RecognizanceIssueUseCases.Requests;

namespace UseCases.RecognizanceIssueUseCases.Validators
{
    public class RecognizanceIssueSolveValidator : AbstractValidator<RecognizanceIssueSolveInputPort>

    {
        #region Constructors
        public RecognizanceIssueSolveValidator()
        {
            // Zero counts as missing, since GreaterThan(0) rejects it along with negative ids.
            this
            .RuleFor(p => p.RecognizanceIssueId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del registro");

            this
            .RuleFor(p => p.LoggedUserId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del usuario autenticado");
        }
        #endregion
    }
}
