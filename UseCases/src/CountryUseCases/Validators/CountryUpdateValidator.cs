/*
 * Validates a country update request: it requires a positive record id and user id, a non-empty
 * description of at most 150 characters and a non-empty abbreviation of at most 5 characters.
 */
using FluentValidation;
using UseCases.CountryUseCases.Requests;

namespace UseCases.CountryUseCases.Validators;

public class CountryUpdateValidator : AbstractValidator<CountryUpdateInputPort>
{
    public CountryUpdateValidator()
    {
        RuleFor(p => p.Country.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");

        // Cascade Stop skips the length check once the value is empty, so an empty description
        // yields only the required-field message.
        RuleFor(p => p.Country.Description).Cascade(CascadeMode.Stop).NotEmpty().WithMessage("Debe especificar la descripción")
            .MaximumLength(150).WithMessage("El tamaño de la descripción no puede exceder de 150 caracteres");

        RuleFor(p => p.Country.Abbrev).Cascade(CascadeMode.Stop).NotEmpty().WithMessage("Debe especificar la abreviatura del país")
            .MaximumLength(5).WithMessage("El tamaño de la abreviatura no puede exceder de 5 caracteres");

        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
