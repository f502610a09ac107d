/*
 * Rejects a client-payment simple list request unless it has a project id and an invoice id above
 * zero and a period that is present.
 */
using FluentValidation;
using UseCases.ProjectClientPaymentUseCases.Requests;

namespace UseCases.ProjectClientPaymentUseCases.Validators
{
    public class ClientPaymentSimpleListValidator : AbstractValidator<ClientPaymentSimpleListInputPort>
    {
        public ClientPaymentSimpleListValidator()
        {
            RuleFor(p => p.ProjectId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del proyecto");
            // Only a null period fails; any non-null value passes.
            RuleFor(p => p.Period)
                .NotNull().WithMessage("Debe especificar el periodo de la factura");
            RuleFor(p => p.InvoiceId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador de la factura");
        }
    }
}
