/*
 * Requires the record id of a select-by-id request to be positive, so a zero or negative id fails
 * validation.
 */
using FluentValidation;
using UseCases.DeregisterTypeUseCases.Requests;

namespace UseCases.DeregisterTypeUseCases.Validators
{
    public class DeregisterTypeSelectByIdValidator: AbstractValidator<DeregisterTypeSelectByIdInputPort>
    {
        public DeregisterTypeSelectByIdValidator()
        {
            RuleFor(p => p.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        }
    }
}
