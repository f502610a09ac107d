/*
 * Validates a region creation request: the description must be non-empty and at most 150
 * characters, and the logged user id must be positive.
 */
using FluentValidation;
using UseCases.RegionUseCases.Requests;

namespace UseCases.RegionUseCases.Validators
{
    public class RegionCreateValidator : AbstractValidator<RegionCreateInputPort>
    {
        public RegionCreateValidator()
        {
            // With Cascade Stop, an empty description reports only the NotEmpty message and skips
            // the length rule.
            RuleFor(p => p.Region.Description).Cascade(CascadeMode.Stop)
                .NotEmpty().WithMessage("Debe especificar la descripción")
                .MaximumLength(150).WithMessage("El tamaño de la descripción no puede exceder de 150 caracteres");

            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
