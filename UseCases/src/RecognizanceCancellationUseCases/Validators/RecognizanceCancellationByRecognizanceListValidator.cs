/*
 * Checks the by-recognizance list request, whose only rule is on RecognizanceId.
 */
using FluentValidation;
using UseCases.RecognizanceCancellationUseCases.Requests;

namespace UseCases.RecognizanceCancellationUseCases.Validators
{
    public class RecognizanceCancellationByRecognizanceListValidator : AbstractValidator<RecognizanceCancellationByRecognizanceListInputPort>
    {
        public RecognizanceCancellationByRecognizanceListValidator()
        {
            #region Property rules
            // GreaterThan(0) fails for 0 and for any negative value, giving the recognizance
            // message.
            RuleFor(p => p.RecognizanceId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del reconocimiento");
            #endregion
        }
    }
}
