/*
 * Accepts a currency type history lookup only when its Id is above zero; 0 or a negative value
 * fails with one message.
 */
using FluentValidation;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.Validators;

public class CurrencyTypeHistoryByIdValidator: AbstractValidator<CurrencyTypeHistoryByIdInputPort>
{
    public CurrencyTypeHistoryByIdValidator()
    {
        RuleFor(p => p.Id)
           .GreaterThan(0)
           .WithMessage("Debe especificar el identificador del registro");
    }
}
