/*
 * Checks a project expense report request; its one rule fails when LoggedUserId is null, empty or
 * its type's default value.
 */
using FluentValidation;
using UseCases.ReportUseCases.Requests;

namespace UseCases.ReportUseCases.Validators;
public class ProjectExpenseReportValidator: AbstractValidator<ProjectExpenseReportInputPort>
{
    public ProjectExpenseReportValidator()
    {
        RuleFor(p => p.LoggedUserId).NotEmpty().WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
