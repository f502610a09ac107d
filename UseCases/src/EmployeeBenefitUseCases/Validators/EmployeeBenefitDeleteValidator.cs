/*
 * Validates a delete-benefit request by requiring both the record id and the logged-in user id to
 * be greater than zero.
 */
namespace UseCases.EmployeeBenefitUseCases.Validators;

using UseCases.EmployeeBenefitUseCases.Requests;
using FluentValidation;

public class EmployeeBenefitDeleteValidator : AbstractValidator<EmployeeBenefitDeleteInputPort>
{
    public EmployeeBenefitDeleteValidator()
    {
        RuleFor(p => p.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
