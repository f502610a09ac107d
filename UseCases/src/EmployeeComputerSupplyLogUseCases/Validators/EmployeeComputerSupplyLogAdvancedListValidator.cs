/*
 * Rejects an advanced-list request whose EmployeeId is not positive, so an id of 0 or -5 fails
 * with the given message.
 */
using FluentValidation;
using UseCases.EmployeeComputerSupplyLogUseCases.Requests;

namespace UseCases.EmployeeComputerSupplyLogUseCases.Validators
{
    public class EmployeeComputerSupplyLogAdvancedListValidator : AbstractValidator<EmployeeComputerSupplyLogAdvancedListInputPort>
    {
        public EmployeeComputerSupplyLogAdvancedListValidator()
        {
            RuleFor(p => p.EmployeeId).GreaterThan(0).WithMessage("Debe especificar el identificador del colaborador");
        }
    }
}
