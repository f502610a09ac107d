/*
 * Checks a project contact report request before it is handled; its one rule rejects a
 * LoggedUserId of zero or below.
 */
using FluentValidation;
using UseCases.ReportUseCases.Requests;

namespace UseCases.ReportUseCases.Validators;
public class ProjectContactReportValidator : AbstractValidator<ProjectContactReportInputPort>
{
    public ProjectContactReportValidator()
    {
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
