/*
 * Checks an update request: the nested invoice id, recognizance id and amount, plus the logged
 * user's id, must all exceed zero. The rules are independent, so a request missing several values
 * gets one Spanish message per failing field.
 */
using FluentValidation;
using UseCases.RecognizanceCancellationUseCases.Requests;

namespace UseCases.RecognizanceCancellationUseCases.Validators
{
    public class RecognizanceCancellationUpdateValidator : AbstractValidator<RecognizanceCancellationUpdateInputPort>
    {
        public RecognizanceCancellationUpdateValidator()
        {
            RuleFor(p => p.UpdateData.InvoiceId).GreaterThan(0)
                .WithMessage("Debe especificar el identificador de la factura")
                ;

            RuleFor(p => p.UpdateData.RecognizanceId).GreaterThan(0)
                .WithMessage("Debe especificar el identificador del reconocimiento")
                ;

            // An amount of 0 or below fails, so zero-value cancellations are refused.
            RuleFor(p => p.UpdateData.Amount).GreaterThan(0)
                .WithMessage("Debe especificar el monto a cancelar")
                ;

            RuleFor(p => p.LoggedUserId).GreaterThan(0)
                .WithMessage("Debe especificar el identificador del usuario autenticado")
                ;
        }
    }
}
