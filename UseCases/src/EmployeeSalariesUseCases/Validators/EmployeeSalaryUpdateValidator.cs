/*
 * Validates a salary-update request with the same checks as creation, plus a positive Model.Id so
 * that the update names a record; the shared field rules come from EmployeeSalaryValidator.
 */
using FluentValidation;
using UseCases.EmployeeSalariesUseCases.Requests;

namespace UseCases.EmployeeSalariesUseCases.Validators
{
    public class EmployeeSalaryUpdateValidator : AbstractValidator<EmployeeSalaryUpdateInputPort>
    {
        public EmployeeSalaryUpdateValidator()
        {
            RuleFor(x => x.LoggedUserId).GreaterThan(0)
                .WithMessage("El usuario autenticado no es válido");

            RuleFor(x => x.Model.Id).GreaterThan(0)
                .WithMessage("El empleado no es válido");

            RuleFor(x => x.Model).SetValidator(new EmployeeSalaryValidator());
        }
    }
}
