/*
 * Validates a salary-creation request: the logged-in user id must be positive, and the nested
 * Model must also pass the shared field rules of EmployeeSalaryValidator.
 */
using FluentValidation;
using UseCases.EmployeeSalariesUseCases.Requests;

namespace UseCases.EmployeeSalariesUseCases.Validators
{
    public class EmployeeSalaryCreateValidator : AbstractValidator<EmployeeSalaryCreateInputPort>
    {
        public EmployeeSalaryCreateValidator()
        {
            RuleFor(x => x.LoggedUserId).GreaterThan(0)
                .WithMessage("El usuario autenticado no es válido");
            RuleFor(x => x.Model).SetValidator(new EmployeeSalaryValidator());
        }
    }
}
