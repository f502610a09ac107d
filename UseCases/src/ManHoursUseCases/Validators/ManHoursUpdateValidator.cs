/*
 * Checks an update of a man-hours entry: the entry id, hours, project id and logged-in user id
 * must each be greater than zero.
 */
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators;

public class ManHoursUpdateValidator : AbstractValidator<ManHoursUpdateInputPort>
{
    public ManHoursUpdateValidator()
    {
        RuleFor(p => p.ManHours.ManHoursId).GreaterThan(0).WithMessage("Debe especificar el identificador de la HH");
        // The cast drops any fraction before the comparison, so 0.5 hours becomes 0 and fails,
        // while 1.5 becomes 1 and passes.
        RuleFor(p => (int)p.ManHours.Hours).GreaterThan(0).WithMessage("Debe especificar una cantidad de horas válidas");
        RuleFor(p => p.ManHours.ProjectId).GreaterThan(0).WithMessage("Debe especificar el identificador del proyecto");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
