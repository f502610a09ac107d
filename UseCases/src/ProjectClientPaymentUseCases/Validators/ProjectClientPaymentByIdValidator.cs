/*
 * Validates a lookup of one client payment by id; a PaymentId of 0 or any negative value fails
 * with the message below.
 */
using FluentValidation;
using UseCases.ProjectClientPaymentUseCases.Requests;

namespace UseCases.ProjectClientPaymentUseCases.Validators
{
    public class ProjectClientPaymentByIdValidator : AbstractValidator<ProjectClientPaymentByIdInputPort>
    {
        public ProjectClientPaymentByIdValidator()
        {
            RuleFor(p => p.PaymentId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del pago");
        }
    }
}
