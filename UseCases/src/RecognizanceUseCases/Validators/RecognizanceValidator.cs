/*
 * Validates the editable fields shared by recognizance requests with FluentValidation: the four
 * reference ids and the amount must each be strictly positive, so 0 or a negative value fails.
 */
using FluentValidation;
using UseCasesDTOs.Recognizance;

namespace UseCases.RecognizanceUseCases.Validators;

public class RecognizanceValidator : AbstractValidator<RecognizanceCommonEditableData>
{
    public RecognizanceValidator()
    {
        RuleFor(p => p.ClientBusinessId).GreaterThan(0).WithMessage("Debe especificar la razón social");
        RuleFor(p => p.ProjectId).GreaterThan(0).WithMessage("Debe especificar el proyecto");
        RuleFor(p => p.BusinessUnitId).GreaterThan(0).WithMessage("Debe especificar la unidad de negocio");
        RuleFor(p => p.CurrencyTypeId).GreaterThan(0).WithMessage("Debe especificar el tipo de moneda");
        RuleFor(p => p.Amount).GreaterThan(0).WithMessage("Debe especificar el monto");
        // Both rules apply to Period: a 7-character value fails the length rule, while null, empty
        // or whitespace-only fails NotEmpty.
        RuleFor(p => p.Period).MaximumLength(6).WithMessage("El periodo no puede exceder de 6 caracteres")
            .NotEmpty().WithMessage("Debe especificar el periodo");
    }
}
