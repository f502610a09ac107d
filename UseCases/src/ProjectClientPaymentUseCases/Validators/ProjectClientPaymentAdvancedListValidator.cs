/*
 * Checks an advanced payment list request: it passes only when the client legal document id is
 * greater than zero, so 0 or any negative value is rejected.
 */
using FluentValidation;
using UseCases.ProjectClientPaymentUseCases.Requests;

namespace UseCases.ProjectClientPaymentUseCases.Validators
{
    public class ProjectClientPaymentAdvancedListValidator : AbstractValidator<ProjectClientPaymentAdvancedListInputPort>
    {
        public ProjectClientPaymentAdvancedListValidator()
        {
            RuleFor(p => p.ClientLegalDocumentId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del documento legal del cliente");
        }
    }
}
