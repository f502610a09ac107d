/*
 * Requires only that the authenticated user id of a pending-approval request be greater than zero;
 * no period or other field is checked.
 */
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators
{
    public class ManHoursApprovePendingValidator : AbstractValidator<ManHoursApprovePendingInputPort>
    {
        public ManHoursApprovePendingValidator()
        {
            RuleFor(p => p.LoggedUserId)
             .GreaterThan(0).WithMessage("Debe especificar el usuario autenticado");
        }
    }
}
