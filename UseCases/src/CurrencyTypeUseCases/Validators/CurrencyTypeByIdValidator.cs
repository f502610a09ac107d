/*
 * Rejects a by-id currency type request unless its Id is above zero, so 0 or a negative value
 * fails with the Spanish message.
 */
using FluentValidation;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.Validators;

public class CurrencyTypeByIdValidator: AbstractValidator<CurrencyTypeByIdInputPort>
{
    public CurrencyTypeByIdValidator()
    {
        RuleFor(p => p.Id)
           .GreaterThan(0)
           .WithMessage("Debe especificar el identificador del registro");
    }
}
