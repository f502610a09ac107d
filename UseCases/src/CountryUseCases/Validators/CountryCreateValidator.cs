/*
 * Checks a country create request with FluentValidation: description and abbreviation must be
 * non-empty and length-limited, and the logged user id must be positive, each failure adding its
 * own message.
 */
using FluentValidation;
using UseCases.CountryUseCases.Requests;

namespace UseCases.CountryUseCases.Validators;

public class CountryCreateValidator : AbstractValidator<CountryCreateInputPort>
{
  public CountryCreateValidator()
  {
    // Cascade Stop ends this chain at its first failure, so an empty description reports only the
    // empty message, and 151 characters reports only the length one.
    RuleFor(p => p.Country.Description).Cascade(CascadeMode.Stop).NotEmpty()
      .WithMessage("Debe especificar la descripción")
      .MaximumLength(150)
      .WithMessage("El tamaño de la descripción no puede exceder de 150 caracteres");
    RuleFor(p => p.Country.Abbrev).Cascade(CascadeMode.Stop).NotEmpty()
      .WithMessage("Debe especificar la abreviatura del país")
      .MaximumLength(5)
      .WithMessage("El tamaño de la abreviatura no puede exceder de 5 caracteres");
    RuleFor(p => p.LoggedUserId).GreaterThan(0)
      .WithMessage("Debe especificar el identificador del usuario autenticado");
  }
}
