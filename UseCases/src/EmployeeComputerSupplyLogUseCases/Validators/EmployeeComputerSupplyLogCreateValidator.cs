/*
 * Checks a create request on three fields: EmployeeId and LoggedUserId must both be above zero,
 * and ComputerSupplier must not be empty.
 */
using FluentValidation;
using UseCases.EmployeeComputerSupplyLogUseCases.Requests;

namespace UseCases.EmployeeComputerSupplyLogUseCases.Validators
{
    public class EmployeeComputerSupplyLogCreateValidator : AbstractValidator<EmployeeComputerSupplyLogCreateInputPort>
    {
        public EmployeeComputerSupplyLogCreateValidator()
        {
            RuleFor(p => p.EmployeeId).GreaterThan(0).WithMessage("Debe especificar el identificador del colaborador");

            // NotEmpty also fails on null and, for strings, on whitespace-only text.
            RuleFor(p => p.ComputerSupplier).NotEmpty().WithMessage("Debe especificar el proveedor de PC/Laptop");

            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
