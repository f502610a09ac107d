/*
 * Validates a payment cancellation request, which must carry both a record id and the logged-in
 * user's id, each greater than zero.
 */
using FluentValidation;
using UseCases.ProjectClientPaymentUseCases.Requests;

namespace UseCases.ProjectClientPaymentUseCases.Validators
{
    public class ProjectClientPaymentCancelValidator : AbstractValidator<ProjectClientPaymentCancelInputPort>
    {
        public ProjectClientPaymentCancelValidator()
        {
            RuleFor(p => p.ClientPaymentId)
                .GreaterThan(0).WithMessage("Debe especficar el identificador del registro");

            // The two rules run independently, so a request missing both ids reports two messages.
            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
