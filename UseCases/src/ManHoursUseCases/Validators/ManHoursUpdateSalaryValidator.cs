/*
 * Checks a salary update on a man-hours record: the record id and currency type id inside
 * UpdateData, and the logged-in user id, must all be greater than zero.
 */
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators;

public class ManHoursUpdateSalaryValidator : AbstractValidator<ManHoursUpdateSalaryInputPort>
{
    public ManHoursUpdateSalaryValidator()
    {
        RuleFor(p => p.UpdateData.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.UpdateData.CurrencyTypeId).GreaterThan(0).WithMessage("Debe especificar el tipo de moneda");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
