/*
 * Validates a by-id request for a business unit, rejecting any identifier that is zero or negative
 * with a single Spanish message.
 */
using FluentValidation;
using UseCases.TelnelorBusinessUnitUseCases.Requests;

namespace UseCases.TelnelorBusinessUnitUseCases.Validators
{
    public class BusinessUnitByIdValidator : AbstractValidator<BusinessUnitByIdInputPort>
    {
        public BusinessUnitByIdValidator()
        {
            RuleFor(p => p.BusinessUnitId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del registro");
        }
    }
}
