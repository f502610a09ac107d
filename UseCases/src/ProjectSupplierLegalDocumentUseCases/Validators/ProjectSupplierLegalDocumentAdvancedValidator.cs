/*
 * Validates an advanced list request: it fails when ProjectSupplierId is zero or negative and
 * attaches the given message to that property.
 */
using FluentValidation;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Validators;

public class ProjectSupplierLegalDocumentAdvancedValidator : AbstractValidator<ProjectSupplierLegalDocumentAdvancedListInputPort>
{
    public ProjectSupplierLegalDocumentAdvancedValidator()
    {
        RuleFor(p => p.ProjectSupplierId).GreaterThan(0).WithMessage("Debe especificar el identificador del proyecto-proveedor");
    }
}
