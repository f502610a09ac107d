/*
 * Checks a create request's description and logged user id before the request is handled.
 */
using FluentValidation;
using UseCases.DeregisterTypeUseCases.Requests;

namespace UseCases.DeregisterTypeUseCases.Validators
{
    public class DeregisterTypeCreateValidator:AbstractValidator<DeregisterTypeCreateInputPort>
    {
        public DeregisterTypeCreateValidator()
        {
            // Cascade Stop means an empty description reports only the emptiness message, and
            // never the length message as well.
            RuleFor(p => p.CreateData.Description).Cascade(CascadeMode.Stop)
                .NotEmpty().WithMessage("Debe especificar la descripción").MaximumLength(150).WithMessage("El tamaño de la descripción no puede exceder de 150 caracteres");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");

        }
    }
}
