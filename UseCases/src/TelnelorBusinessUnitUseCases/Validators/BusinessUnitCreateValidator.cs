/*
 * Validates a business unit creation request: the description must be present and at most 150
 * characters, and the supervising employee, leader and logged user identifiers must each be
 * positive.
 */
using FluentValidation;
using UseCases.TelnelorBusinessUnitUseCases.Requests;

namespace UseCases.TelnelorBusinessUnitUseCases.Validators
{
    public class BusinessUnitCreateValidator : AbstractValidator<BusinessUnitCreateInputPort>
    {
        public BusinessUnitCreateValidator()
        {
            // With CascadeMode.Stop the length rule runs only after NotEmpty passes, so a failing
            // description yields one message, never two.
            RuleFor(p => p.BusinessUnit.Description)
                .Cascade(CascadeMode.Stop)
                .NotEmpty()
                .WithMessage("Debe especificar el nombre de la unidad de negocio")
                .MaximumLength(150)
                .WithMessage("El nombre de la unidad de negocio no puede exceder de 150 caracteres");

            RuleFor(p => p.BusinessUnit.EmployeeAdminId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el administrativo que supervisa la unidad de negocio");

            RuleFor(p => p.BusinessUnit.LeaderId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el líder de la unidad de negocio");

            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
