/*
 * Rejects a client type deletion request unless both the record id and the logged user id are
 * greater than zero; each failure carries its own message.
 */
using FluentValidation;
using UseCases.ClientTypeUseCases.Requests;

namespace UseCases.ClientTypeUseCases.Validators
{
    public class ClientTypeDeleteValidator : AbstractValidator<ClientTypeDeleteInputPort>
    {
        public ClientTypeDeleteValidator()
        {
            RuleFor(p => p.ClientTypeId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
            
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
