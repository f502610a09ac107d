/*
 * Validates a payment update: the nested payment must carry a positive Id, the logged-in user id
 * must be positive, and the nested payment then passes through the same
 * ProjectSupplierPaymentValidator used on create.
 */
using FluentValidation;
using UseCases.ProjectSupplierPaymentUseCases.Requests;

namespace UseCases.ProjectSupplierPaymentUseCases.Validators
{
    public class ProjectSupplierPaymentUpdateValidator : AbstractValidator<ProjectSupplierPaymentUpdateInputPort>
    {
        public ProjectSupplierPaymentUpdateValidator()
        {
            // The target payment is identified by the Id on the nested payment object.
            RuleFor(p => p.SupplierPayment.Id)
              .GreaterThan(0)
              .WithMessage("Debe especificar el identificador del pago");

            RuleFor(p => p.LoggedUserId)
              .GreaterThan(0)
              .WithMessage("Debe especificar el nombre del usuario autenticado");

            RuleFor(p => p.SupplierPayment)
                .SetValidator(new ProjectSupplierPaymentValidator());
        }
    }
}
