/*
 * Validates a delete request: LoggedUserId and SupplierLegalDocumentId must both be greater than
 * zero, so 0 or a negative value fails, and each failure produces its own message.
 */
using FluentValidation;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Validators;

public class ProjectSupplierLegalDocumentDeleteValidator : AbstractValidator<ProjectSupplierLegalDocumentDeleteInputPort>
{
    public ProjectSupplierLegalDocumentDeleteValidator()
    {
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        RuleFor(p => p.SupplierLegalDocumentId).GreaterThan(0).WithMessage("Debe especificar el identificador del documento del proveedor");
    }
}
