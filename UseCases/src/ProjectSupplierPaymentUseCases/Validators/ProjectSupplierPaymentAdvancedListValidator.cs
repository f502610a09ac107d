/*
 * Rejects an advanced list request whose supplier legal document id is not positive, so an id of
 * zero or below fails with a message asking for that identifier.
 */
using FluentValidation;
using UseCases.ProjectSupplierPaymentUseCases.Requests;

namespace UseCases.ProjectSupplierPaymentUseCases.Validators
{
    public class ProjectSupplierPaymentAdvancedListValidator : AbstractValidator<ProjectSupplierPaymentAdvancedListInputPort>
    {
        public ProjectSupplierPaymentAdvancedListValidator()
        {
            RuleFor(p => p.SupplierLegalDocumentId)
              .GreaterThan(0)
              .WithMessage("Debe especificar el identificador del documento legal del proveedor");
        }
    }
}
