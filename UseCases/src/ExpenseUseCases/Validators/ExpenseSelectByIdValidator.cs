/*
 * Validates a select-by-id expense request, rejecting any Id of zero or below with a Spanish
 * message.
 */
using FluentValidation;
using UseCases.ExpenseUseCases.Requests;

namespace UseCases.ExpenseUseCases.Validators
{
	public class ExpenseSelectByIdValidator : AbstractValidator<ExpenseSelectByIdInputPort>
	{
		public ExpenseSelectByIdValidator()
		{
			RuleFor(p => p.Id).GreaterThan(0).WithMessage("Debe especificar un gasto");
		}
	}
}
