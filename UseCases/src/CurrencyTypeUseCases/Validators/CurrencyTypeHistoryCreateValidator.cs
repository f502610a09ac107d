/*
 * Validates a new exchange-rate history entry: currency type id and date must be present, the USD
 * rate positive, and the logged-in user id above zero.
 */
using FluentValidation;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.Validators;

public class CurrencyTypeHistoryCreateValidator: AbstractValidator<CurrencyTypeHistoryCreateInputPort>
{
    public CurrencyTypeHistoryCreateValidator()
    {
        // NotEmpty only rejects null or the property's default value, unlike GreaterThan(0), so
        // for a numeric id 0 fails but -5 would pass.
        RuleFor(x => x.CreateData.CurrencyTypeId)
               .NotEmpty()
               .WithMessage("Debe especificar el identificador del tipo de cambio");

        RuleFor(p => p.CreateData.UsdExchange)
           .GreaterThan(0)
           .WithMessage("Debe especificar el tipo de cambio");

        // Catches a missing or default date, not one that is out of range.
        RuleFor(p => p.CreateData.LastUpdated)
           .NotEmpty()
           .WithMessage("Debe especificar la fecha");

        RuleFor(p => p.LoggedUserId)
           .GreaterThan(0)
           .WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
