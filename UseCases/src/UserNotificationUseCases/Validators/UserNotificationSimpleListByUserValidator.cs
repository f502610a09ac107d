/*
 * Requires a UserId greater than zero for the unread-list request; zero and negative values fail
 * with the message below.
 */
using FluentValidation;
using UseCases.UserNotificationUseCases.Requests;

namespace UseCases.UserNotificationUseCases.Validators
{
    public class UserNotificationSimpleListByUserValidator : AbstractValidator<UserNotificationSimpleListByUserInputPort>
    {
        public UserNotificationSimpleListByUserValidator()
        {
            RuleFor(p => p.UserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el usuario");
        }
    }
}
