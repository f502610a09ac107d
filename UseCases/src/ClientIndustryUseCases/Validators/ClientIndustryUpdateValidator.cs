/*
 * Checks an update request for a positive record id, a nonblank description of at most 150
 * characters and a positive logged-user id, with the same description rules as creation.
 */
using FluentValidation;
using UseCases.ClientIndustryUseCases.Requests;

namespace UseCases.ClientIndustryUseCases.Validators;

public class ClientIndustryUpdateValidator : AbstractValidator<ClientIndustryUpdateInputPort>
{
    public ClientIndustryUpdateValidator()
    {
        RuleFor(p => p.ClientIndustry.Id)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");

        // The Stop cascade keeps a blank description from also failing the length check.
        RuleFor(p => p.ClientIndustry.Description)
            .Cascade(CascadeMode.Stop)
            .NotEmpty().WithMessage("Debe especificar la descripción")
            .MaximumLength(150).WithMessage("El tamaño de la descripción no puede exceder de 150 caracteres");

        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
