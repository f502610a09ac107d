/*
 * Validates a client-payment cancel request: the payment identifier and the logged-in user
 * identifier must both be positive, so zero or negative values fail.
 */
using FluentValidation;
using UseCases.ProjectClientPaymentUseCases.Requests;

namespace UseCases.ProjectSupplierPaymentUseCases.Validators;
public class SupplierClientPaymentCancelValidator : AbstractValidator<ProjectClientPaymentCancelInputPort>
{
    public SupplierClientPaymentCancelValidator()
    {
        RuleFor(p => p.ClientPaymentId)
           .GreaterThan(0).WithMessage("Debe especficar el identificador del registro");

        RuleFor(p => p.LoggedUserId)
           .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
