/*
 * Validates a ComputerSupplierUpdateInputPort with the same description and logged-user rules as
 * creation. It adds one more rule: the nested supplier's Id must be positive, so the update names
 * a concrete record.
 */
using FluentValidation;
using UseCases.ComputerSupplierUseCases.Requests;

namespace UseCases.ComputerSupplierUseCases.Validators
{
    public class ComputerSupplierUpdateValidator : AbstractValidator<ComputerSupplierUpdateInputPort>
    {

        public ComputerSupplierUpdateValidator()
        {
            RuleFor(p => p.ComputerSupplier.Id)
                .GreaterThan(0)
                    .WithMessage("Debe especificar el identificador del registro");

            // As in creation, Stop keeps an empty description from also being reported against the
            // 150-character limit.
            RuleFor(p => p.ComputerSupplier.Description)
                .Cascade(CascadeMode.Stop)
                    .NotEmpty()
                       .WithMessage("Debe especificar la descripción")
                    .MaximumLength(150)
                       .WithMessage("El tamaño de la descripción no puede exceder de 150 caracteres");

            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                    .WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
