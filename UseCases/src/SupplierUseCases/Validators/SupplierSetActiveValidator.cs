/*
 * Validates a request to mark a supplier active by requiring a positive SupplierId and a positive
 * LoggedUserId.
 */
using FluentValidation;
using UseCases.SupplierUseCases.Requests;

namespace UseCases.SupplierUseCases.Validators;

public class SupplierSetActiveValidator : AbstractValidator<SupplierSetActiveInputPort>
{
    public SupplierSetActiveValidator()
    {
        RuleFor(p => p.SupplierId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");

        // This rule is evaluated independently of the SupplierId rule, so both messages can appear
        // at once.
        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
