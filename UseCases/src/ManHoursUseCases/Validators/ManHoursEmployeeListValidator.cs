/*
 * Checks a request to list employee man-hours for a period: the logged-in user id and the period
 * id must each be positive, and each failing rule reports its own message.
 */
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators;

public class ManHoursEmployeeListValidator : AbstractValidator<ManHoursEmployeeListInputPort>
{
    public ManHoursEmployeeListValidator()
    {
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        RuleFor(p => p.PeriodId).GreaterThan(0).WithMessage("Debe especificar el periodo que desea consultar");
    }
}
