/*
 * Validates a supplier-by-id request, failing it when SupplierId is not a positive number.
 */
using FluentValidation;
using UseCases.SupplierUseCases.Requests;

namespace UseCases.SupplierUseCases.Validators;

public class SupplierByIdValidator : AbstractValidator<SupplierByIdInputPort>
{
    public SupplierByIdValidator()
    {
        // Both 0 and negative ids fail this rule.
        RuleFor(p => p.SupplierId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
    }
}
