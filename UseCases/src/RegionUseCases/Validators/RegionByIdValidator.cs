/*
 * Rejects a by-id region request unless its Id is greater than zero, so zero and negative ids
 * fail.
 */
using FluentValidation;
using UseCases.RegionUseCases.Requests;

namespace UseCases.RegionUseCases.Validators
{
    public class RegionByIdValidator : AbstractValidator<RegionByIdInputPort>
    {
        public RegionByIdValidator()
        {
            RuleFor(p => p.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        }
    }
}
