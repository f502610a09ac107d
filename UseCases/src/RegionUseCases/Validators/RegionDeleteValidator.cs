/*
 * Validates a region deletion request by requiring both the region id and the authenticated user
 * id to be greater than zero, each rule reporting its own message.
 */
using FluentValidation;
using UseCases.RegionUseCases.Requests;

namespace UseCases.RegionUseCases.Validators
{
    public class RegionDeleteValidator : AbstractValidator<RegionDeleteInputPort>
    {
        public RegionDeleteValidator()
        {
            RuleFor(p => p.RegionId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
