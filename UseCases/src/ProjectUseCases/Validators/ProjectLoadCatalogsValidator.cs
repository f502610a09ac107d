/*
 * Requires only a positive logged user id before project catalogs are loaded, and no other field
 * is checked here.
 */
using FluentValidation;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.Validators;

public class ProjectLoadCatalogsValidator : AbstractValidator<ProjectLoadCatalogsInputPort>
{
    public ProjectLoadCatalogsValidator()
    {
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario auenticado");
    }
}
