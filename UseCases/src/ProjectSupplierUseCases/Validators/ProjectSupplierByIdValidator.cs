/*
 * Validates a single project-supplier lookup: a ProjectSupplierId of 0 or below fails with the
 * message shown, and any positive id passes.
 */
using FluentValidation;
using UseCases.ProjectSupplierUseCases.Requests;

namespace UseCases.ProjectSupplierUseCases.Validators
{
    public class ProjectSupplierByIdValidator : AbstractValidator<ProjectSupplierByIdInputPort>
    {
        public ProjectSupplierByIdValidator()
        {
            RuleFor(p => p.ProjectSupplierId)
                .GreaterThan(0).WithMessage("Debe especificar el identificador de proveedor/proyecto");
        }
    }
}
