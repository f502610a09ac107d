using FluentValidation;
using UseCases.UserNotificationUseCases.Requests;

namespace UseCases.UserNotificationUseCases.Validators
{
    public class UserNotificationAdvancedListByUserValidator : AbstractValidator<UserNotificationSimpleListByUserInputPort>
    {
        public UserNotificationAdvancedListByUserValidator()
            {   
                RuleFor(p => p.UserId).GreaterThan(0).WithMessage("Debe especificar el usuario");
            }
    }
}
