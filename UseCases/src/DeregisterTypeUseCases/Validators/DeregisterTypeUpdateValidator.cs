/*
 * Validates an update request with the same description and user rules as creation, plus a
 * positive id inside the update data.
 */
using FluentValidation;
using UseCases.DeregisterTypeUseCases.Requests;

namespace UseCases.DeregisterTypeUseCases.Validators
{
    public class DeregisterTypeUpdateValidator : AbstractValidator<DeregisterTypeUpdateInputPort>
    {
        public DeregisterTypeUpdateValidator()
        {
            RuleFor(p => p.UpdateData.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
            // An empty description stops at NotEmpty. A 151-character description passes NotEmpty
            // and fails only MaximumLength.
            RuleFor(p => p.UpdateData.Description).Cascade(CascadeMode.Stop)
               .NotEmpty().WithMessage("Debe especificar la descripción").MaximumLength(150).WithMessage("El tamaño de la descripción no puede exceder de 150 caracteres");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");


        }
    }
}
