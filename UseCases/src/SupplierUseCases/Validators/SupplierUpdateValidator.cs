/*
 * Validates a supplier update request. SupplierValidator checks the nested Supplier, and two
 * further rules require a positive Supplier.Id and a positive LoggedUserId.
 */
using FluentValidation;
using UseCases.SupplierUseCases.Requests;

namespace UseCases.SupplierUseCases.Validators;

public class SupplierUpdateValidator : AbstractValidator<SupplierUpdateInputPort>
{
    public SupplierUpdateValidator()
    {
        RuleFor(p => p.Supplier)
            .SetValidator(new SupplierValidator());

        // The creation validator lacks this rule, so only updates demand a record id above zero.
        RuleFor(p => p.Supplier.Id)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");

        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
