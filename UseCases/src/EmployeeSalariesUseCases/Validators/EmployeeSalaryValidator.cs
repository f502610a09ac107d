/*
 * Holds the field rules shared by the create and update validators, which apply them to their
 * nested Model through SetValidator.
 */
using FluentValidation;
using UseCasesDTOs.EmployeeSalaries;

namespace UseCases.EmployeeSalariesUseCases.Validators
{
    public class EmployeeSalaryValidator : AbstractValidator<EmployeeSalaryCommonDto>
    {
        public EmployeeSalaryValidator()
        {
            // GreaterThan(0) rejects zero as well as negatives, so an unset numeric default fails
            // here and on the salary below.
            RuleFor((x) => x.EmployeeId).GreaterThan(0)
                                .WithMessage($"Debe especificar el colaborador");
            RuleFor((x) => x.SalaryTelnelor).GreaterThan(0)
                                .WithMessage($"Debe especificar el salario BELROREN");
            // NotEmpty fails on null or on the type's default value, so a record without an update
            // stamp is rejected.
            RuleFor((x) => x.Updated).NotEmpty()
                                .WithMessage($"Debe especificar la fecha de actualización del registro");
        }
    }
}
