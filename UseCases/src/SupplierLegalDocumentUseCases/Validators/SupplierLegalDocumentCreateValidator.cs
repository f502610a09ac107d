/*
 * Checks a create request by running the shared file and payment rules on CreateData and requiring
 * positive supplier and logged-user ids.
 */
using FluentValidation;
using UseCases.SupplierLegalDocumentUseCases.Requests;

namespace UseCases.SupplierLegalDocumentUseCases.Validators;
public class SupplierLegalDocumentCreateValidator : AbstractValidator<SupplierLegalDocumentCreateInputPort>
{
    public SupplierLegalDocumentCreateValidator()
    {
        RuleFor(p => p.CreateData).SetValidator(new SupplierLegalDocumentValidator());
        // The supplier id is checked here rather than in the shared validator, because the update
        // validator checks Id instead.
        RuleFor(p => p.CreateData.SupplierId).GreaterThan(0).WithMessage("Debe especificar el identificador del proveedor");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
