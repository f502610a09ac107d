/*
 * Rejects a by-id lookup request unless its record identifier is positive, so both 0, the default
 * for an unset id, and negative values fail.
 */
using FluentValidation;
using UseCases.SupplierLegalDocumentUseCases.Requests;

namespace UseCases.SupplierLegalDocumentUseCases.Validators;
public class SupplierLegalDocumentByIdValidator : AbstractValidator<SupplierLegalDocumentByIdInputPort>
{
    public SupplierLegalDocumentByIdValidator()
    {
        RuleFor(p => p.SupplierLegalDocumentId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
    }
}
