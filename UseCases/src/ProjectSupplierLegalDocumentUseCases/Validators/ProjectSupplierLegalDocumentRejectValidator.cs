/*
 * Validates a reject request; unlike the approve request, it reads the record id from DocumentId,
 * which must be greater than zero along with LoggedUserId.
 */
using FluentValidation;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Validators;

public class ProjectSupplierLegalDocumentRejectValidator : AbstractValidator<ProjectSupplierLegalDocumentRejectInputPort>
{
    public ProjectSupplierLegalDocumentRejectValidator()
    {
        RuleFor(p => p.DocumentId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
