/*
 * Checks the by-invoice list request, whose only rule is on InvoiceId.
 */
using FluentValidation;
using UseCases.RecognizanceCancellationUseCases.Requests;

namespace UseCases.RecognizanceCancellationUseCases.Validators
{
    public class RecognizanceCancellationByInvoiceListValidator : AbstractValidator<RecognizanceCancellationByInvoiceListInputPort>
    {
        public RecognizanceCancellationByInvoiceListValidator()
        {
            #region Property rules
            // An id of zero or below fails with the invoice message.
            RuleFor(p => p.InvoiceId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador de la factura");
            #endregion
        }
    }
}
