/*
 * Validates project expense creation data with FluentValidation: expense and currency ids must be
 * positive, some amount must be given, an estimate may not exceed the client cost, and the
 * register date must lie between a fixed lower bound and now.
 */
using System;
using FluentValidation;
using UseCasesDTOs.ProjectExpense;

namespace UseCases.ProjectExpenseUseCases.Validators;

public class ProjectExpenseValidator : AbstractValidator<ProjectExpenseCreateData>
{
    public ProjectExpenseValidator()
    {
        RuleFor(p => p.ExpenseId).GreaterThan(0)
            .WithMessage("Debe especificar el concepto del gasto a registrar");

        RuleFor(p => p.CurrencyTypeId).GreaterThan(0)
            .WithMessage("Debe especificar el tipo de moneda");

        // Passes with a positive real payment, or a positive client cost plus a non-negative
        // estimate; all amounts zero fails.
        RuleFor(p => p).Must(p => p.RealSupplierPayment > 0 || (p.ClientCost > 0 && p.EstimatedSupplierPayment >= 0))
            .WithMessage("Debe especificar los montos");

        // Client cost 100 with estimate 120 fails; with client cost zero this rule is skipped.
        RuleFor(p => p)
            .Must(p => p.ClientCost >= p.EstimatedSupplierPayment)
            .WithMessage(
                "Los costos son inconsistentes, no puede estimar gastos que generen pérdidas. Revise la información")
            .When(p => p.ClientCost > 0 && p.EstimatedSupplierPayment >= 0,
                ApplyConditionTo.AllValidators);

        // Only the date part of RegisterDate is compared, against the current local time.
        RuleFor(p => p.RegisterDate.Date).LessThanOrEqualTo(DateTime.Now)
            .WithMessage("La fecha de registro no es válida")
            .GreaterThan(new DateTime(2000, 1, 1))
            .WithMessage("La fecha de registro no es válida");
    }
}
