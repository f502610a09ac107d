/*
 * Checks that list requests carry a positive filter id. There is one FluentValidation validator
 * per list variant, and each checks a single id: the logged user, client business, employee or
 * supplier.
 */
using FluentValidation;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.Validators
{
    public class ProjectAdvancedListValidator : AbstractValidator<ProjectAdvancedListInputPort>
    {
        public ProjectAdvancedListValidator()
        {
            // GreaterThan(0) rejects zero and every negative value, so an id of 0 fails with the
            // message below as its validation error.
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador de usuario");
        }
    }

    public class ProjectAdvancedListByClientBusinessValidator : AbstractValidator<ProjectAdvancedListByClientBusinessInputPort>
    {
        public ProjectAdvancedListByClientBusinessValidator()
        {
            RuleFor(p => p.ClientBusinessId).GreaterThan(0).WithMessage("Debe especificar el identificador de la razón social");
        }
    }

    public class ProjectAdvancedListByEmployeeIValidator : AbstractValidator<ProjectAdvancedListByEmployeeInputPort>
    {
        public ProjectAdvancedListByEmployeeIValidator()
        {
            // This validator checks EmployeeId alone; it places no rule on any other field of the
            // request.
            RuleFor(p => p.EmployeeId).GreaterThan(0).WithMessage("Debe especificar el identificador del colaborador");
        }
    }

    public class ProjectAdvancedListBySupplierValidator : AbstractValidator<ProjectAdvancedListBySupplierInputPort>
    {
        public ProjectAdvancedListBySupplierValidator()
        {
            RuleFor(p => p.SupplierId).GreaterThan(0).WithMessage("Debe especificar el identificador del proveedor");
        }
    }
}
