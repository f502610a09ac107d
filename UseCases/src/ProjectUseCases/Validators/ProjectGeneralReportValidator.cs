/*
 * Requires only a positive project id for a general project report, and no user id is checked
 * here.
 */
using FluentValidation;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.Validators;

public class ProjectGeneralReportValidator : AbstractValidator<ProjectGeneralReportInputPort>
{
    public ProjectGeneralReportValidator()
    {
        RuleFor(p => p.ProjectId).GreaterThan(0).WithMessage("Debe especificar el identificador del proyecto");
    }
}
