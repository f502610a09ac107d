/*
 * Rejects a client type creation request unless the description is non-empty and at most 150
 * characters, and the logged user id is positive.
 */
using FluentValidation;
using UseCases.ClientTypeUseCases.Requests;

namespace UseCases.ClientTypeUseCases.Validators
{
    public class ClientTypeCreateValidator : AbstractValidator<ClientTypeCreateInputPort>
    {
        public ClientTypeCreateValidator()
        {
            // Stop cascade means an empty description yields only the emptiness message, not the
            // length one too.
            RuleFor(p => p.ClientType.Description).Cascade(CascadeMode.Stop)
                .NotEmpty().WithMessage("Debe especificar la descripción")
                .MaximumLength(150).WithMessage("El tamaño de la descripción no puede exceder de 150 caracteres");
            
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");

        }
    }
}
