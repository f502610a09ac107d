/*
 * Rejects a delete request unless both the record id and the logged user id are positive. A zero
 * or negative value in either adds its own message.
 */
using FluentValidation;
using UseCases.DeregisterTypeUseCases.Requests;

namespace UseCases.DeregisterTypeUseCases.Validators
{
    public class DeregisterTypeDeleteValidator:AbstractValidator<DeregisterTypeDeleteInputPort>
    {
        public DeregisterTypeDeleteValidator()
        {
            RuleFor(p => p.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
