/*
 * Guards the request that lists a supplier's legal documents: the supplier id must be positive, so
 * 0 or -1 returns the message below.
 */
using FluentValidation;
using UseCases.SupplierLegalDocumentUseCases.Requests;

namespace UseCases.SupplierLegalDocumentUseCases.Validators;
public class SupplierLegalDocumentSimpleListValidator : AbstractValidator<SupplierLegalDocumentSimpleListInputPort>
{
    public SupplierLegalDocumentSimpleListValidator()
    {
        RuleFor(p => p.SupplierId).GreaterThan(0).WithMessage("Debe especificar el identificador del proveedor");
    }
}
