/*
 * Checks a mark-as-read request: UserId and NotificationId must each be greater than 0, and each
 * rule reports its own message, so one request can fail with both.
 */
using FluentValidation;
using UseCases.UserNotificationUseCases.Requests;

namespace UseCases.UserNotificationUseCases.Validators
{
    public class UserNotificationSaveAsReadValidator : AbstractValidator<UserNotificationSaveAsReadInputPort>
    {
        public UserNotificationSaveAsReadValidator()
            {   
                RuleFor(p => p.UserId).GreaterThan(0).WithMessage("Debe especificar el usuario");
                RuleFor(p => p.NotificationId).GreaterThan(0).WithMessage("Debe especificar la notificación");
            }
    }
}
