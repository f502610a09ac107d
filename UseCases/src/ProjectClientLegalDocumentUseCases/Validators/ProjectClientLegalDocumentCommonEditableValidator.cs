/*
 * Defines the shared field rules for a legal document's editable data, which the create and update
 * validators reuse as a child validator so both apply the same checks. Each failing rule adds its
 * own Spanish message.
 */
using FluentValidation;
using UseCasesDTOs.ProjectClientLegalDocument;

namespace UseCases.ProjectClientLegalDocumentUseCases.Validators
{
    public class ProjectClientLegalDocumentCommonEditableValidator : AbstractValidator<ProjectClientLegalDocumentCommonEditableData>
    {
        public ProjectClientLegalDocumentCommonEditableValidator()
        {
            // MaximumLength counts characters, so a 50-character folio passes and 51 fails; a null
            // folio passes this check.
            RuleFor(p => p.Folio)
                .Cascade(CascadeMode.Stop)
                .MaximumLength(50)
                .WithMessage("El folio no puede exceder de 50 caracteres");

            RuleFor(p => p.LegalDocumentTypeId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el tipo de documento");

            RuleFor(p => p.LegalDocumentStatusId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el status del documento");

            RuleFor(p => p.ClientBusinessId)
                .GreaterThan(0)
                .WithMessage("Debe especificar la razón social del cliente");

            RuleFor(p => p.CurrencyTypeId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el tipo de moneda");

            // Only exactly zero is rejected, so a negative amount such as -100 passes this rule.
            RuleFor(p => p.DocumentAmount)
                .NotEqual(0)
                .WithMessage("Debe especificar el monto del contrato");

            RuleFor(x => x.ScopeStartDate)
                .NotEmpty()
                .WithMessage("Debe especificar la fecha de inicio del alcance");

            // The comparison is strict, so an end date equal to the start date fails.
            RuleFor(x => x.ScopeEndDate)
                .NotEmpty()
                .WithMessage("Debe especificar la fecha fin del alcance")
                .GreaterThan(x => x.ScopeStartDate)
                .WithMessage("La fecha fin del alcance debe ser mayor que la de inicio");
        }
    }
}
