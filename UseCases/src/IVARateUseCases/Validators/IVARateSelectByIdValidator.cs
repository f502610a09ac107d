/*
 * Validates a select-by-id IVA rate request, rejecting any Id of zero or below with a Spanish
 * message.
 */
using FluentValidation;
using UseCases.IVARateUseCases.Requests;

namespace UseCases.IVARateUseCases.Validators
{
	public class IVARateSelectByIdValidator : AbstractValidator<IVARateSelectByIdInputPort>
	{
		public IVARateSelectByIdValidator()
		{
			RuleFor(p => p.Id).GreaterThan(0).WithMessage("Debe especificar una tasa de IVA");
		}
	}
}
