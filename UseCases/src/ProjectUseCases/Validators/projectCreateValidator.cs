/*
 * Validates a project-creation request with FluentValidation before it is processed: each employee
 * in the four role lists (PM support, director, subdirector, PM leader) gets the same per-item
 * checks, then the logged user, the nested project data and its required ids and award date are
 * checked. The project data is also handed to a separate ProjectValidator, so its rules run
 * alongside the ones here. Each failing rule adds its own Spanish message, so one request can
 * return several errors at once.
 */
using BELROREN.Domain.Enums;
using FluentValidation;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.Validators;

public class ProjectCreateValidator : AbstractValidator<ProjectCreateInputPort>
{
    public ProjectCreateValidator()
    {
        // Runs once per list item; an empty list produces no errors, so a role can be left with no
        // employees.
        RuleForEach(p => p.ProjectData.PmSupport).ChildRules(employees =>
        {
            // GreaterThan(0) rejects both 0, the default for an unset id, and negative values.
            employees.RuleFor(e => e.EmployeeId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador en los PM Support");
            // Casting an int to the enum never fails, even for undefined numbers, so IsInEnum is
            // what rejects an id with no matching enum member.
            employees.RuleFor(e => (WorkModalityEnum)e.ProjectWorkModalityId)
                .IsInEnum().WithMessage("La forma de trabajo no es válida para uno de los PM Support ingresados");
            employees.RuleFor(e =>e.Relocation)
                .MaximumLength(150).WithMessage("La reubicación no puede exceder de 150 caracteres. PM Support");
        });
        
        RuleForEach(p => p.ProjectData.Director).ChildRules(employees =>
        {
            employees.RuleFor(e => e.EmployeeId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del director");
            employees.RuleFor(e => (WorkModalityEnum)e.ProjectWorkModalityId)
                .IsInEnum().WithMessage("La forma de trabajo no es válida para el director");
            employees.RuleFor(e =>e.Relocation)
                .MaximumLength(150).WithMessage("La reubicación no puede exceder de 150 caracteres. Director");
        });
        
        RuleForEach(p => p.ProjectData.SubDirector).ChildRules(employees =>
        {
            employees.RuleFor(e => e.EmployeeId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del subdirector");
            employees.RuleFor(e => (WorkModalityEnum)e.ProjectWorkModalityId)
                .IsInEnum().WithMessage("La forma de trabajo no es válida para el subdirector");
            employees.RuleFor(e =>e.Relocation)
                .MaximumLength(150).WithMessage("La reubicación no puede exceder de 150 caracteres. Subdirector");
        });
        
        RuleForEach(p => p.ProjectData.PmLeader).ChildRules(employees =>
        {
            employees.RuleFor(e => e.EmployeeId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del PM Líder");
            employees.RuleFor(e => (WorkModalityEnum)e.ProjectWorkModalityId)
                .IsInEnum().WithMessage("La forma de trabajo no es válida para el PM Líder");
            employees.RuleFor(e =>e.Relocation)
                .MaximumLength(150).WithMessage("La reubicación no puede exceder de 150 caracteres. PM Líder");
        });

        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario registrado");

        // Nested validator; its errors are reported together with the ones from this class.
        RuleFor(p => p.ProjectData)
            .SetValidator(new ProjectValidator());

        RuleFor(p => p.ProjectData.ProjectDeliveryId)
            .GreaterThan(0).WithMessage("Debe especificar el Project Delivery");

        RuleFor(p => p.ProjectData.RealEstateTypeId)
            .GreaterThan(0).WithMessage("Debe especificar el Real Estate Type");
        
        RuleFor(p => p.ProjectData.PrincipalOrAdvisoryAgencyId)
            .GreaterThan(0).WithMessage("Debe especificar el Principal/Advisory Agency");

        // Only a null date is rejected here; any supplied date is accepted.
        RuleFor(p => p.ProjectData.DateAwarded)
            .Cascade(CascadeMode.Stop)
            .NotNull().WithMessage("Debe especificar la fecha que se ganó el proyecto");
    }
}
