/*
 * Validates payment creation: the logged user id must be positive, and the payment data itself is
 * checked by ProjectClientPaymentValidator.
 */
using FluentValidation;
using UseCases.ProjectClientPaymentUseCases.Requests;

namespace UseCases.ProjectClientPaymentUseCases.Validators
{
    public class ProjectClientPaymentCreateValidator : AbstractValidator<ProjectClientPaymentCreateInputPort>
    {
        public ProjectClientPaymentCreateValidator()
        {
            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");

            // Errors from the nested validator are reported under the ClientPayment property path.
            RuleFor(p => p.ClientPayment)
                .SetValidator(new ProjectClientPaymentValidator());
        }
    }
}
