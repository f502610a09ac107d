/*
 * Requires a ComputerSupplierSelectByIdInputPort to carry an Id above zero; an id of zero or below
 * yields the single record-identifier message.
 */
using FluentValidation;
using UseCases.ComputerSupplierUseCases.Requests;

namespace UseCases.ComputerSupplierUseCases.Validators
{
    public class ComputerSupplierSelectByIdValidator : AbstractValidator<ComputerSupplierSelectByIdInputPort>
    {

        public ComputerSupplierSelectByIdValidator()
        {
            RuleFor(p => p.Id)
                .GreaterThan(0)
                    .WithMessage("Debe especificar el identificador del registro");
        }
    }
}
