/*
 * Validates a project-supplier deletion request: both the record id and the logged-in user id must
 * be greater than zero, and each rule reports its own message when it fails.
 */
using BELROREN.Domain.Enums;
using FluentValidation;
using UseCases.ProjectSupplierUseCases.Requests;

namespace UseCases.ProjectSupplierUseCases.Validators
{
    public class ProjectSupplierDeleteValidator : AbstractValidator<ProjectSupplierDeleteInputPort>
    {
        public ProjectSupplierDeleteValidator()
        {
            RuleFor(p => p.ProjectSupplierId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador del proyecto-proveedor");
            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
