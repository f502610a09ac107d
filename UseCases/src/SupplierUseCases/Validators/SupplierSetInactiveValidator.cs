/*
 * Validates a request to mark a supplier inactive, using the same two positive-id rules as
 * activation.
 */
using FluentValidation;
using UseCases.SupplierUseCases.Requests;

namespace UseCases.SupplierUseCases.Validators;

public class SupplierSetInactiveValidator : AbstractValidator<SupplierSetInactiveInputPort>
{
    public SupplierSetInactiveValidator()
    {
        RuleFor(p => p.SupplierId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");

        // This rule runs even when SupplierId fails, since the two rules are separate.
        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
