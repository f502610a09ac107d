/*
 * Checks a cancellation create request. The invoice id, recognizance id and amount inside
 * CreateData must each be greater than zero, and so must LoggedUserId. Every rule runs, so several
 * messages can come back together.
 */
using FluentValidation;
using UseCases.RecognizanceCancellationUseCases.Requests;

namespace UseCases.RecognizanceCancellationUseCases.Validators
{
    public class RecognizanceCancellationCreateValidator : AbstractValidator<RecognizanceCancellationCreateInputPort>
    {
        public RecognizanceCancellationCreateValidator()
        {
            #region Property rules
            RuleFor(p => p.CreateData.InvoiceId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador de la factura");

            RuleFor(p => p.CreateData.RecognizanceId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del reconocimiento");

            // The amount must be strictly positive, so 0 fails and any value above it passes.
            RuleFor(p => p.CreateData.Amount)
                .GreaterThan(0).WithMessage("Debe especificar el monto a cancelar");

            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
            #endregion
        }
    }
}
