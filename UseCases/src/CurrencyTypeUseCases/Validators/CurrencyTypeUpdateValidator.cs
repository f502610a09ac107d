/*
 * Validates a currency type update by writing its rules inline instead of reusing
 * CurrencyTypeValidator: description and short description must be non-empty, and the record id
 * and logged-in user id must be above zero.
 */
using FluentValidation;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.Validators;

public class CurrencyTypeUpdateValidator: AbstractValidator<CurrencyTypeUpdateInputPort>
{
    public CurrencyTypeUpdateValidator()
    {
        // NotEmpty fails on null, an empty string or whitespace alone, so "  " is rejected.
        RuleFor(p => p.UpdateData.Description)
           .NotEmpty()
           .WithMessage("Debe especificar la descrición");

        RuleFor(p => p.UpdateData.ShortDescription)
           .NotEmpty()
           .WithMessage("Debe especificar la descripción corta");

        RuleFor(p => p.UpdateData.Id)
           .GreaterThan(0)
           .WithMessage("Debe especificar el identificador del registro");

        RuleFor(p => p.LoggedUserId)
           .GreaterThan(0)
           .WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
