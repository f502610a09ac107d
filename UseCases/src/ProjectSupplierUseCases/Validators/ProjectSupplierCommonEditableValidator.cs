/*
 * Shared field rules for project-supplier data, applied as a child validator of the create
 * request.
 */
using FluentValidation;
using System;
using UseCasesDTOs.ProjectSupplier;

namespace UseCases.ProjectSupplierUseCases.Validators
{
    public class ProjectSupplierCommonEditableValidator : AbstractValidator<ProjectSupplierCommonEditableData>
    {
        public ProjectSupplierCommonEditableValidator()
        {
            RuleFor(p => p.SupplierId)
                .GreaterThan(0).WithMessage("Debe especificar el proveedor");
            // With Stop cascade an empty service reports only the first message, and a name of 151
            // characters fails the length rule.
            RuleFor(p => p.Service)
                .Cascade(CascadeMode.Stop)
                .NotEmpty().WithMessage("Debe especificar el servicio")
                .MaximumLength(150).WithMessage("El nombre del servicio no puede exceder de 150 caracteres");
            // The value is checked after conversion to int: 30 passes, 0 fails.
            RuleFor(p => Convert.ToInt32(p.PaymentDays))
                .GreaterThan(0).WithMessage("Debe especificar el término de pago");
        }
    }
}
