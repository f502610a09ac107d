/*
 * Checks a payment delete request: the payment id and the logged-in user id must each exceed zero,
 * and each rule reports separately, so both at zero yields two errors.
 */
using FluentValidation;
using UseCases.ProjectSupplierPaymentUseCases.Requests;

namespace UseCases.ProjectSupplierPaymentUseCases.Validators
{
    public class ProjectSupplierPaymentDeleteValidator : AbstractValidator<ProjectSupplierPaymentDeleteInputPort>
    {
        public ProjectSupplierPaymentDeleteValidator()
        {
            RuleFor(p => p.SupplierPaymentId)
              .GreaterThan(0)
              .WithMessage("Debe especificar el identificador del pago");

            RuleFor(p => p.LoggedUserId)
              .GreaterThan(0)
              .WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
