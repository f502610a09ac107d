/*
 * Validates a region update. The region's Id must be positive, its description non-empty and at
 * most 150 characters, and the logged user id positive.
 */
using FluentValidation;
using UseCases.RegionUseCases.Requests;

namespace UseCases.RegionUseCases.Validators
{
    public class RegionUpdateValidator : AbstractValidator<RegionUpdateInputPort>
    {
        public RegionUpdateValidator()
        {
            RuleFor(p => p.Region.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
            // Cascade Stop makes a 151-character description report only the length message and an
            // empty one only the NotEmpty message.
            RuleFor(p => p.Region.Description).Cascade(CascadeMode.Stop)
                .NotEmpty().WithMessage("Debe especificar la descripción")
                .MaximumLength(150).WithMessage("El tamaño de la descripción no puede exceder de 150 caracteres");

            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
