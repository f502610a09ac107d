/*
 * Validates an exchange-rate history update: the record id and the user id must be positive, the
 * currency type id and date present, and the USD rate above zero.
 */
using FluentValidation;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.Validators;

public class CurrencyTypeHistoryUpdateValidator: AbstractValidator<CurrencyTypeHistoryUpdateInputPort>
{
    public CurrencyTypeHistoryUpdateValidator()
    {
        // The record to change must be named by a positive id; 0 fails here.
        RuleFor(p => p.UpdateData.Id)
           .GreaterThan(0)
           .WithMessage("Debe especificar el identificador del registro");

        // NotEmpty only rejects null or the default value, so a numeric id of 0 fails while a
        // negative one is not caught by this rule.
        RuleFor(x => x.UpdateData.CurrencyTypeId)
               .NotEmpty()
               .WithMessage("Debe especificar el identificador del tipo de cambio");

        RuleFor(p => p.UpdateData.UsdExchange)
           .GreaterThan(0)
           .WithMessage("Debe especificar el tipo de cambio");

        // A missing or default date fails; its range is not checked.
        RuleFor(p => p.UpdateData.LastUpdated)
           .NotEmpty()
           .WithMessage("Debe especificar la fecha");

        RuleFor(p => p.LoggedUserId)
           .GreaterThan(0)
           .WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
