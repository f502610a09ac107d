/*
 * Rules that a create request must pass: a nonblank description of at most 150 characters and a
 * logged-user id greater than zero.
 */
using FluentValidation;
using UseCases.ClientIndustryUseCases.Requests;

namespace UseCases.ClientIndustryUseCases.Validators;

public class ClientIndustryCreateValidator : AbstractValidator<ClientIndustryCreateInputPort>
{
    public ClientIndustryCreateValidator()
    {
        // The Stop cascade means an empty description reports only the first message and never
        // also the length message.
        RuleFor(p => p.ClientIndustry.Description)
            .Cascade(CascadeMode.Stop)
            .NotEmpty().WithMessage("Debe especificar la descripción")
            .MaximumLength(150).WithMessage("El tamaño de la descripción no puede exceder de 150 caracteres");

        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
