/*
 * Checks an update request: the nested issue must have an Id greater than zero and a non-empty
 * Description, and LoggedUserId must be greater than zero.
 */
using FluentValidation;
using System.Net.Http.Headers;
using UseCases.RecognizanceIssueUseCases.Requests;

namespace UseCases.RecognizanceIssueUseCases.Validators
{
    public class RecognizanceIssueUpdateValidator : AbstractValidator<RecognizanceIssueUpdateInputPort>
    {
        #region Constructors
        public RecognizanceIssueUpdateValidator()
        {
            this
                .RuleFor(p => p.RecognizanceIssue.Id)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del registro");
            // NotEmpty rejects null, empty and whitespace-only descriptions.
            this
                .RuleFor(p => p.RecognizanceIssue.Description)
                .NotEmpty()
                .WithMessage("Debe especificar la descripción");
            // This uses the same greater-than-zero check as Id, so a user id of 0 is rejected.
            this
                .RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del usuario registrado");
        }
        #endregion
    }
}
