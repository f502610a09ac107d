/*
 * Rejects a ComputerSupplierDeleteInputPort unless both the record id and the logged-in user id
 * are greater than zero. The two rules run independently, so both messages can come back together.
 */
using FluentValidation;
using UseCases.ComputerSupplierUseCases.Requests;

namespace UseCases.ComputerSupplierUseCases.Validators
{
    public class ComputerSupplierDeleteValidator : AbstractValidator<ComputerSupplierDeleteInputPort>
    {

        public ComputerSupplierDeleteValidator()
        {
            RuleFor(p => p.ComputerSupplierId)
                .GreaterThan(0)
                    .WithMessage("Debe especificar el identificador del registro");

            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                    .WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
