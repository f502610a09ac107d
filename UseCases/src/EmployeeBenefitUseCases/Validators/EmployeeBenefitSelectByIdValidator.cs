/*
 * Validates a select-by-id benefit request by requiring a record id greater than zero; no user id
 * is checked.
 */
namespace UseCases.EmployeeBenefitUseCases.Validators;

using UseCases.EmployeeBenefitUseCases.Requests;
using FluentValidation;

public class EmployeeBenefitSelectByIdValidator : AbstractValidator<EmployeeBenefitSelectByIdInputPort>
{
    public EmployeeBenefitSelectByIdValidator()
    {
        RuleFor(p => p.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
    }
}
