/*
 * Rejects an advanced by-user notification list request unless UserId is greater than 0, so a zero
 * or negative id fails with a user-facing message.
 */
using FluentValidation;
using UseCases.UserNotificationUseCases.Requests;

namespace UseCases.UserNotificationUseCases.Validators
{
    public class UserNotificationAdvancedListByUserValidator : AbstractValidator<UserNotificationAdvancedListByUserInputPort>
    {
        public UserNotificationAdvancedListByUserValidator()
            {   
                RuleFor(p => p.UserId).GreaterThan(0).WithMessage("Debe especificar el usuario");
            }
    }
}
