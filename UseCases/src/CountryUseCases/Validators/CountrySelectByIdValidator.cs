/*
 * Requires the requested country id to be greater than zero, so 0 or a negative id fails
 * validation.
 */
using FluentValidation;
using UseCases.CountryUseCases.Requests;

namespace UseCases.CountryUseCases.Validators;

public class CountrySelectByIdValidator : AbstractValidator<CountrySelectByIdInputPort>
{
  public CountrySelectByIdValidator()
  {
    RuleFor(p => p.Id).GreaterThan(0)
      .WithMessage("Debe especificar el identificador del registro");
  }
}
