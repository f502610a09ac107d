/*
 * Checks a delete request: RecognizanceIssueId and LoggedUserId must both be greater than zero,
 * and each failure has its own message.
 */
using FluentValidation;
using System.Net.Http.Headers;
using UseCases.RecognizanceIssueUseCases.Requests;

namespace UseCases.RecognizanceIssueUseCases.Validators
{
    public class RecognizanceIssueDeleteValidator : AbstractValidator<RecognizanceIssueDeleteInputPort>
    {
        #region Constructors
        public RecognizanceIssueDeleteValidator()
        {
            this
                .RuleFor(p => p.RecognizanceIssueId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del registro");

            // This rule still runs when the id rule fails, so both failures can be reported at
            // once.
            this
                .RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del usuario autenticado");
        }
        #endregion
    }
}
