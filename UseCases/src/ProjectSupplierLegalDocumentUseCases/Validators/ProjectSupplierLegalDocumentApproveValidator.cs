/*
 * Validates an approve request: SupplierLegalDocumentId and LoggedUserId must each be greater than
 * zero, and both rules run, so a request with both at 0 reports two errors.
 */
using FluentValidation;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Validators;

public class ProjectSupplierLegalDocumentApproveValidator : AbstractValidator<ProjectSupplierLegalDocumentApproveInputPort>
{
    public ProjectSupplierLegalDocumentApproveValidator()
    {
        RuleFor(p => p.SupplierLegalDocumentId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
