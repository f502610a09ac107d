/*
 * Validates a project-supplier creation request: the user and project ids must be positive, and
 * each legal document and the supplier data go to their own validators.
 */
using FluentValidation;
using UseCases.ProjectSupplierLegalDocumentUseCases.Validators;
using UseCases.ProjectSupplierUseCases.Requests;

namespace UseCases.ProjectSupplierUseCases.Validators
{
    public class ProjectSupplierCreateValidator : AbstractValidator<ProjectSupplierCreateInputPort>
    {
        public ProjectSupplierCreateValidator()
        {
            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del usuario autenticado");
            RuleFor(p => p.ProjectSupplierData.ProjectId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del proyecto");
            // Each entry is validated separately, so errors are reported per document.
            RuleForEach(p => p.ProjectSupplierData.LegalDocuments)
                .SetValidator(new ProjectSupplierLegalDocumentCommonEditableValidator());
            RuleFor(p => p.ProjectSupplierData)
                 .SetValidator(new ProjectSupplierCommonEditableValidator());
        }
    }
}
