/*
 * Validates a by-id issuer request, rejecting it with a Spanish message when the identifier is
 * zero or negative.
 */
using UseCases.TelnelorIssuerUseCases.Requests;
using FluentValidation;

namespace UseCases.TelnelorIssuerUseCases.Validators;

public class TelnelorIssuerByIdValidator : AbstractValidator<TelnelorIssuerByIdInputPort>
{
    public TelnelorIssuerByIdValidator()
    {
        RuleFor(p => p.TelnelorIssuerId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
    }
}
