/*
 * Checks a currency type delete request: both the record id and the logged-in user id must be
 * greater than zero.
 */
using FluentValidation;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.Validators;

public class CurrencyTypeDeleteValidator: AbstractValidator<CurrencyTypeDeleteInputPort>
{
    public CurrencyTypeDeleteValidator()
    {
        // Both rules run independently, so a request with both ids at 0 gets two messages.
        RuleFor(p => p.CurrencyTypeId)
           .GreaterThan(0)
           .WithMessage("Debe especificar el identificador del registro");

        RuleFor(p => p.LoggedUserId)
           .GreaterThan(0)
           .WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
