/*
 * Rejects a profile lookup request unless its Id is positive, so an Id of 0 or below fails with
 * the message shown.
 */
using FluentValidation;
using UseCases.ProfileUseCases.Requests;

namespace UseCases.ProfileUseCases.Validators
{
    public class ProfileSelectByIdValidator : AbstractValidator<ProfileSelectByIdInputPort>
    {
        public ProfileSelectByIdValidator()
        {
            RuleFor(p => p.Id).GreaterThan(0).WithMessage("Debe especificar el perfil");
        }
    }
}
