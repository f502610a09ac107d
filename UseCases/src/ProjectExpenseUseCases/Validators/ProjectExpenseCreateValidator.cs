using FluentValidation;
using UseCases.ProjectExpenseUseCases.Requests;

namespace UseCases.ProjectExpenseUseCases.Validators;

/// <summary>
/// Runs ProjectExpenseValidator on the data of the create and update requests (the pipeline only
/// runs validators of the request type).
/// </summary>
public class ProjectExpenseCreateValidator : AbstractValidator<ProjectExpenseCreateInputPort>
{
    public ProjectExpenseCreateValidator()
    {
        RuleFor(p => p.ProjectExpenseData).SetValidator(new ProjectExpenseValidator());
    }
}

public class ProjectExpenseUpdateValidator : AbstractValidator<ProjectExpenseUpdateInputPort>
{
    public ProjectExpenseUpdateValidator()
    {
        RuleFor(p => p.Expense).SetValidator(new ProjectExpenseValidator());
    }
}
