/*
 * Uses FluentValidation to check a by-id request and rejects it when its Id is not greater than
 * zero.
 */
using FluentValidation;
using System.Net.Http.Headers;
using UseCases.RecognizanceIssueUseCases.Requests;

namespace UseCases.RecognizanceIssueUseCases.Validators
{
    public class RecognizanceIssueByIdValidator : AbstractValidator<RecognizanceIssueByIdInputPort>
    {
        #region Constructors
        public RecognizanceIssueByIdValidator()
        {
            // Zero fails as well as negatives, so an unset Id of 0 gets this message.
            this
                .RuleFor(p => p.Id)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del registro");
        }
        #endregion
    }
}
