/*
 * Validates the for-approval request: SupplierLegalDocumentId and LoggedUserId must each be
 * greater than zero, and because both rules run, both errors can be reported together.
 */
using FluentValidation;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Validators;

public class ProjectSupplierLegalDocumentForApprovalValidator : AbstractValidator<ProjectSupplierLegalDocumentForApprovalInputPort>
{
    public ProjectSupplierLegalDocumentForApprovalValidator()
    {
        RuleFor(p => p.SupplierLegalDocumentId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
