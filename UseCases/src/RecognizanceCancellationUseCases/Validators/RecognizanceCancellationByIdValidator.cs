/*
 * Checks a by-id request, which needs both InvoiceId and RecognizanceId.
 */
using FluentValidation;
using UseCases.RecognizanceCancellationUseCases.Requests;

namespace UseCases.RecognizanceCancellationUseCases.Validators
{
    public class RecognizanceCancellationByIdValidator : AbstractValidator<RecognizanceCancellationByIdInputPort>
    {
        public RecognizanceCancellationByIdValidator()
        {
            #region Property rules
            // Each rule is evaluated on its own, so a request with both ids at zero returns two
            // separate messages.
            RuleFor(p => p.InvoiceId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador de la factura");

            RuleFor(p => p.RecognizanceId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del reconocimiento");
            #endregion
        }
    }
}
