/*
 * Checks a create request before use: the nested issue's Description must not be empty, and
 * RecognizanceId and LoggedUserId must both be greater than zero.
 */
using FluentValidation;
using System.Net.Http.Headers;
using UseCases.RecognizanceIssueUseCases.Requests;

namespace UseCases.RecognizanceIssueUseCases.Validators
{
    public class RecognizanceIssueCreateValidator : AbstractValidator<RecognizanceIssueCreateInputPort>

    {
        #region Constructors
        public RecognizanceIssueCreateValidator()
        {
            // For a string, NotEmpty fails on null, empty or whitespace-only text.
            this
            .RuleFor(p => p.RecognizanceIssue.Description)
            .NotEmpty()
            .WithMessage("Debe especificar la descripción de la observación");

            // Each rule is evaluated on its own, so several failures and their messages can come
            // back together.
            this
            .RuleFor(p => p.RecognizanceId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador de la solicitud de reconocimiento");

            this
            .RuleFor(p => p.LoggedUserId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del usuario autenticado");
            }

        #endregion
    }
}
