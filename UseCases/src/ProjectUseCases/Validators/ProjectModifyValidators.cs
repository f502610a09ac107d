/*
 * Validates project approval requests with two validators that apply the same rules: the project
 * id and the logged user id must both be greater than zero.
 */
using FluentValidation;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.Validators
{
    public class ProjectApproveValidator : AbstractValidator<ProjectApproveInputPort>
    {
        public ProjectApproveValidator()
        {
            RuleFor(p => p.ProjectId).GreaterThan(0).WithMessage("Debe especificar el identificador del proyecto");
            // Rules on different properties are evaluated independently, so a request with both
            // ids at 0 reports two errors, one per message.
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario registrado");
        }
    }

    public class ProjectApproveByNorvatecValidator : AbstractValidator<ProjectApproveByNorvatecInputPort>
    {
        public ProjectApproveByNorvatecValidator()
        {
            // These rules repeat ProjectApproveValidator's, but each validator binds to its own
            // input port type through AbstractValidator<T>.
            RuleFor(p => p.ProjectId).GreaterThan(0).WithMessage("Debe especificar el identificador del proyecto");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario registrado");
        }
    }
}
