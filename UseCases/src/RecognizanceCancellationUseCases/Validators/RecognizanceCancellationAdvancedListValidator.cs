/*
 * Checks the advanced-list request, which has one rule: LoggedUserId must be positive.
 */
using FluentValidation;
using UseCases.RecognizanceCancellationUseCases.Requests;

namespace UseCases.RecognizanceCancellationUseCases.Validators
{
    public class RecognizanceCancellationAdvancedListValidator : AbstractValidator<RecognizanceCancellationAdvancedListInputPort>
    {
        public RecognizanceCancellationAdvancedListValidator()
        {
            #region Property rules
            // GreaterThan(0) rejects both zero and negative ids with the same message.
            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
            #endregion
        }
    }
}
