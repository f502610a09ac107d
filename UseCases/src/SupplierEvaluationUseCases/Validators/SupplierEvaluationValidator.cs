/*
 * Validates the editable fields of a supplier evaluation and reports one message per failing rule.
 * The project name is required and limited in length, the closing date is checked only when it is
 * set, the location is limited in length, and each of the seven ratings must be 0, 1 or 2.
 */
using FluentValidation;
using UseCasesDTOs.SupplierEvaluation;

namespace UseCases.SupplierEvaluationUseCases.Validators;

public class SupplierEvaluationValidator : AbstractValidator<SupplierEvaluationCommonEditableData>
{
    public SupplierEvaluationValidator()
    {
        // Because the cascade stops, an empty name reports only the required message. The
        // 150-character limit applies only to non-empty names.
        RuleFor(e => e.ProjectName)
            .Cascade(CascadeMode.Stop)
            .NotEmpty().WithMessage("Debe especificar el nombre del proyecto")
            .MaximumLength(150).WithMessage("El nombre del proyecto no puede exceder de 150 caracteres");

        // A null closing date skips this block, so leaving out the date is valid. A set date
        // passes only when its year is after 1900, so 1900 fails and 1901 passes.
        When(e => e.ProjectClosedDate.HasValue, () =>
        {
            RuleFor(e => e.ProjectClosedDate)
                .Must(d => d.HasValue && d.Value.Year > 1900)
                .WithMessage("La fecha de cierre del proyecto no es válida");
        });

        RuleFor(e => e.Location)
            .MaximumLength(150).WithMessage("La ubicación no puede exceder de 150 caracteres");

        // The ratings are bytes, so the lower bound can never fail. Only values above 2, such as
        // 3, are rejected.
        RuleFor(e => e.Availability)
            .InclusiveBetween((byte)0, (byte)2).WithMessage("El valor de la evaluación de la disponibilidad no es válido");

        RuleFor(e => e.Quality)
            .InclusiveBetween((byte)0, (byte)2).WithMessage("El valor de la evaluación de la calidad no es válido");

        RuleFor(e => e.DeliverTime)
            .InclusiveBetween((byte)0, (byte)2).WithMessage("El valor de la evaluación del tiempo de entrega no es válido");

        RuleFor(e => e.Price)
            .InclusiveBetween((byte)0, (byte)2).WithMessage("El valor de la evaluación del precio no es válido");

        RuleFor(e => e.Flexibility)
            .InclusiveBetween((byte)0, (byte)2).WithMessage("El valor de la evaluación de la flexibilidad no es válido");

        RuleFor(e => e.PolicyCompliance)
            .InclusiveBetween((byte)0, (byte)2).WithMessage("El valor de la evaluación del cumplimiento de políticas no es válido");

        RuleFor(e => e.FinancialEvaluation)
            .InclusiveBetween((byte)0, (byte)2).WithMessage("El valor de la evaluación financiera no es válido");
    }
}
