/*
 * Rejects a select-by-id request unless both UserId and NotificationId are greater than zero, and
 * each failure carries its own Spanish message.
 */
using FluentValidation;
using UseCases.UserNotificationUseCases.Requests;

namespace UseCases.UserNotificationUseCases.Validators
{
    public class UserNotificationSelectByIdValidator : AbstractValidator<UserNotificationSelectByIdInputPort>
    {
        public UserNotificationSelectByIdValidator()
        {
            // GreaterThan(0) fails zero as well as negative ids.
            RuleFor(p => p.UserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el usuario");

            RuleFor(p => p.NotificationId)
                .GreaterThan(0)
                .WithMessage("Debe especificar la notificación");
        }
    }
}
