/*
 * Checks a request to delete a man-hours record with FluentValidation: the record id and the
 * logged-in user id must each be greater than zero.
 */
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators;

public class ManHoursDeleteValidator : AbstractValidator<ManHoursDeleteInputPort>
{
    public ManHoursDeleteValidator()
    {
        RuleFor(p => p.ManHoursId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
