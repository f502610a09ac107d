/*
 * Validates a currency type create request, checking the nested CreateData and requiring a
 * positive logged-in user id.
 */
using FluentValidation;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.Validators;

public class CurrencyTypeCreateValidator: AbstractValidator<CurrencyTypeCreateInputPort>
{
    public CurrencyTypeCreateValidator()
    {
        // Reuses the shared CurrencyTypeValidator rules; FluentValidation reports their failures
        // under CreateData-prefixed property names.
        RuleFor(p => p.CreateData)
           .SetValidator(new CurrencyTypeValidator());

        RuleFor(p => p.LoggedUserId)
           .GreaterThan(0)
           .WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
