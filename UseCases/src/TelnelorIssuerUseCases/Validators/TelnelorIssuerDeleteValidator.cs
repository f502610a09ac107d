/*
 * Checks a delete request before it runs. It requires a positive record identifier and a positive
 * identifier for the authenticated user.
 */
using FluentValidation;
using UseCases.TelnelorIssuerUseCases.Requests;


namespace UseCases.TelnelorIssuerUseCases.Validators
{
    public class TelnelorIssuerDeleteValidator: AbstractValidator<TelnelorIssuerDeleteInputPort>
    {
        public TelnelorIssuerDeleteValidator()
        {                    
            // Zero or a negative id fails, and each rule reports its own message.
            RuleFor(p => p.TelnelorIssuerId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
