/*
 * Validates a payment deletion request, requiring a payment id and a logged user id above zero;
 * each failing id yields its own message, so both can be reported at once.
 */
using FluentValidation;
using UseCases.ProjectClientPaymentUseCases.Requests;

namespace UseCases.ProjectClientPaymentUseCases.Validators
{
    public class ProjectClientPaymentDeleteValidator : AbstractValidator<ProjectClientPaymentDeleteInputPort>
    {
        public ProjectClientPaymentDeleteValidator()
        {
            RuleFor(p => p.ClientPaymentId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del pago");

            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
