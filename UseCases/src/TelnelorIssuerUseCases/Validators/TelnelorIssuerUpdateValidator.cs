/*
 * Checks an update request. Both identifiers must be positive, and the description and short name
 * must be non-empty and at most 150 and 50 characters.
 */
using FluentValidation;
using UseCases.TelnelorIssuerUseCases.Requests;


namespace UseCases.TelnelorIssuerUseCases.Validators
{
    public class TelnelorIssuerUpdateValidator: AbstractValidator<TelnelorIssuerUpdateInputPort>
    {     
        public TelnelorIssuerUpdateValidator()
        {         
            RuleFor(p => p.TelnelorIssuer.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");     
            // CascadeMode.Stop halts at the first failing check, so an empty description yields
            // only the empty message and not a length error as well.
            RuleFor(p => p.TelnelorIssuer.Description).Cascade(CascadeMode.Stop)
                    .NotEmpty().WithMessage("Debe especificar el nombre")
                    .MaximumLength(150).WithMessage("El tamaño del nombre no puede exceder de 150 caracteres");
            // This uses the same stop-at-first-failure chain, so a 51-character short name fails
            // only the length check.
            RuleFor(p => p.TelnelorIssuer.ShortName).Cascade(CascadeMode.Stop)
                    .NotEmpty().WithMessage("Debe especificar el nombre corto")
                    .MaximumLength(50).WithMessage("El tamaño del nombre corto no puede exceder de 50 caracteres");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
