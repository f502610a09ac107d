/*
 * Validates a create request on three levels: the request's own user and project-supplier ids, the
 * nested document through the shared editable rules, and each payment through the payment
 * validator.
 */
using FluentValidation;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;
using UseCases.ProjectSupplierPaymentUseCases.Validators;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Validators;

public class ProjectSupplierLegalDocumentCreateValidator : AbstractValidator<ProjectSupplierLegalDocumentCreateInputPort>
{
    public ProjectSupplierLegalDocumentCreateValidator()
    {
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        RuleFor(p => p.SupplierLegalDocument.ProjectSupplierId).GreaterThan(0).WithMessage("Debe especificar el proveedor vinculado al proyecto");

        RuleFor(p => p.SupplierLegalDocument).SetValidator(new ProjectSupplierLegalDocumentCommonEditableValidator());

        // Each payment is validated with its index in the error path, and an empty collection adds
        // no errors.
        RuleForEach(p => p.SupplierLegalDocument.SupplierPayments).SetValidator(new ProjectSupplierPaymentValidator());
    }

}
