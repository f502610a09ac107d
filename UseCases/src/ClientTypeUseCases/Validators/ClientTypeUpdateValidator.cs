/*
 * Rejects a client type update unless the record id is positive, the description is non-empty and
 * at most 150 characters, and the logged user id is positive.
 */
using FluentValidation;
using UseCases.ClientTypeUseCases.Requests;

namespace UseCases.ClientTypeUseCases.Validators
{
    public class ClientTypeUpdateValidator : AbstractValidator<ClientTypeUpdateInputPort>
    {
        public ClientTypeUpdateValidator()
        {
            RuleFor(p => p.ClientType.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");

            // With stop cascade, a 151-character description fails only the length rule, while an
            // empty one fails only the emptiness rule.
            RuleFor(p => p.ClientType.Description).Cascade(CascadeMode.Stop)
                .NotEmpty().WithMessage("Debe especificar la descripción")
                .MaximumLength(150).WithMessage("El tamaño de la descripción no puede exceder de 150 caracteres");

            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
