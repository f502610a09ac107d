/*
 * Rejects an approval request unless its invoice and recognizance identifiers are both positive,
 * giving each failure its own Spanish message.
 */
using FluentValidation;
using UseCases.RecognizanceCancellationUseCases.Requests;

namespace UseCases.RecognizanceCancellationUseCases.Validators
{
    public class RecognizanceCancellationSetApprovedValidator : AbstractValidator<RecognizanceCancellationSetApprovedInputPort>
    {
        public RecognizanceCancellationSetApprovedValidator()
        {
            // Zero, as left by an unset field, fails just like a negative id, while 1 passes.
            RuleFor(p => p.InvoiceId).GreaterThan(0)
                .WithMessage("Debe especificar el identificador de la factura")
                ;

            RuleFor(p => p.RecognizanceId).GreaterThan(0)
                .WithMessage("Debe especificar el identificador del reconocimiento")
                ;
        }
    }
}
