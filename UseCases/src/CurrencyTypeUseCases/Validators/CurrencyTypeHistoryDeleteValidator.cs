/*
 * Checks a history delete request: both the history record id and the logged-in user id must be
 * greater than zero.
 */
using FluentValidation;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.Validators;

public class CurrencyTypeHistoryDeleteValidator: AbstractValidator<CurrencyTypeHistoryDeleteInputPort>
{
    public CurrencyTypeHistoryDeleteValidator()
    {
        // Each rule reports its own message, so both ids at 0 yield two errors.
        RuleFor(p => p.CurrencyTypeHistoryId)
           .GreaterThan(0)
           .WithMessage("Debe especificar el identificador del registro");

        RuleFor(p => p.LoggedUserId)
           .GreaterThan(0)
           .WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
