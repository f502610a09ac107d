/*
 * Holds the rules for editable legal-document data and is applied as a child validator to the
 * document inside a create request; every rule runs and each failure is reported separately.
 */
using FluentValidation;
using UseCasesDTOs.ProjectSupplierLegalDocument;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Validators;

public class ProjectSupplierLegalDocumentCommonEditableValidator : AbstractValidator<ProjectSupplierLegalDocumentCommonEditableData>
{
    public ProjectSupplierLegalDocumentCommonEditableValidator()
    {
        RuleFor(p => p.LegalDocumentTypeId).GreaterThan(0).WithMessage("Debe especificar el tipo de documento");
        // MaximumLength lets a null or empty Folio pass, so only a folio longer than 50 characters
        // fails.
        RuleFor(p => p.Folio).Cascade(CascadeMode.Stop).MaximumLength(50).WithMessage("El folio no puede exceder de 50 caracteres");
        RuleFor(p => p.LegalDocumentStatusId).GreaterThan(0).WithMessage("Debe especificar el status del documento");
        RuleFor(p => p.CurrencyTypeId).GreaterThan(0).WithMessage("Debe especificar el tipo de moneda");
        RuleFor(p => p.DocumentAmount).GreaterThan(0).WithMessage("Debe especificar el monto del contrato");
        // NotEmpty fails on null or the type's default value, so unlike the GreaterThan(0) rules a
        // negative number would pass here.
        RuleFor(x => x.DeliveryTypeId).NotEmpty().WithMessage("Debe especificar el tipo de entrega");
    }
}
