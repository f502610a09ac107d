/*
 * Checks a delete request, which carries InvoiceId, RecognizanceId and LoggedUserId; each must be
 * greater than zero.
 */
using FluentValidation;
using UseCases.RecognizanceCancellationUseCases.Requests;

namespace UseCases.RecognizanceCancellationUseCases.Validators
{
    public class RecognizanceCancellationDeleteValidator : AbstractValidator<RecognizanceCancellationDeleteInputPort>
    {
        public RecognizanceCancellationDeleteValidator()
        {
            #region Property rules
            RuleFor(p => p.InvoiceId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador de la factura");

            RuleFor(p => p.RecognizanceId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del reconocimiento");

            // The by-id rules do not check the user id, but deletion does, so a request with valid
            // ids and a LoggedUserId of 0 still fails.
            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
            #endregion
        }
    }
}
