/*
 * Holds the field rules shared by currency type editing; the create validator applies them to its
 * CreateData through SetValidator.
 */
using FluentValidation;
using UseCasesDTOs.CurrencyType;

namespace UseCases.CurrencyTypeUseCases.Validators;

public class CurrencyTypeValidator: AbstractValidator<CurrencyTypeCommonEditableData>
{
    public CurrencyTypeValidator()
    {
        // NotEmpty rejects null, "" and whitespace-only text.
        RuleFor(p => p.Description)
           .NotEmpty()
           .WithMessage("Debe especificar la descrición");

        RuleFor(p => p.ShortDescription)
           .NotEmpty()
           .WithMessage("Debe especificar la descripción corta");

        // Values of 0 or below fail, so 0.0 is rejected as missing.
        RuleFor(p => p.UsdExchange)
           .GreaterThan(0)
           .WithMessage("Debe especificar el tipo de cambio");
    }
}
