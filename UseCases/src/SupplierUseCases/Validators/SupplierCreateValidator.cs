/*
 * Validates a supplier creation request: the nested Supplier and the id of the acting user.
 */
using FluentValidation;
using UseCases.SupplierUseCases.Requests;

namespace UseCases.SupplierUseCases.Validators;

public class SupplierCreateValidator : AbstractValidator<SupplierCreateInputPort>
{
    public SupplierCreateValidator()
    {
        // Failures found by SupplierValidator are added to this request's validation result.
        RuleFor(p => p.Supplier)
            .SetValidator(new SupplierValidator());

        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
