/*
 * Rejects a country delete request unless both the record id and the logged user id are greater
 * than zero; 0 or any negative value fails with its message.
 */
using FluentValidation;
using UseCases.CountryUseCases.Requests;

namespace UseCases.CountryUseCases.Validators;

public class CountryDeleteValidator : AbstractValidator<CountryDeleteInputPort>
{
  public CountryDeleteValidator()
  {
    RuleFor(p => p.CountryId).GreaterThan(0)
      .WithMessage("Debe especificar el identificador del registro");
    RuleFor(p => p.LoggedUserId).GreaterThan(0)
      .WithMessage("Debe especificar el identificador del usuario autenticado");
  }
}
