/*
 * Rejects a lookup of a client type by id when the id is zero or negative.
 */
using FluentValidation;
using UseCases.ClientTypeUseCases.Requests;

namespace UseCases.ClientTypeUseCases.Validators
{
    public class ClientTypeSelectByIdValidator : AbstractValidator<ClientTypeByIdInputPort>
    {
        public ClientTypeSelectByIdValidator()
        {
            RuleFor(p => p.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        }
    }
}
