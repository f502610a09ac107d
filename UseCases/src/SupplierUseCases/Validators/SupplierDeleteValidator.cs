/*
 * Validates a supplier delete request by requiring a positive SupplierId and a positive
 * LoggedUserId. Each rule is checked separately, so both failures can be reported together.
 */
using FluentValidation;
using UseCases.SupplierUseCases.Requests;

namespace UseCases.SupplierUseCases.Validators;

public class SupplierDeleteValidator : AbstractValidator<SupplierDeleteInputPort>
{
    public SupplierDeleteValidator()
    {
        RuleFor(p => p.SupplierId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");

        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
