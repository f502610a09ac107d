/*
 * Checks a project supplier contract report request; its one rule fails when LoggedUserId is null,
 * empty or its type's default value, with no other check.
 */
using FluentValidation;
using UseCases.ReportUseCases.Requests;

namespace UseCases.ReportUseCases.Validators;
public class ProjectSupplierContractReportValidator : AbstractValidator<ProjectSupplierContractReportInputPort>
{
    public ProjectSupplierContractReportValidator()
    {
        RuleFor(p => p.LoggedUserId).NotEmpty().WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
