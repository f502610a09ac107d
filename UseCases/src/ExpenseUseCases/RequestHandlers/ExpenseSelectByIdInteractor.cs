/*
 * Fetches one expense by id, including its GlobalExpense, and hands it to the request's output
 * port. An id that matches nothing, or matches a Deleted expense, raises a GeneralException. The
 * catch block wraps that exception again, so callers get the generic selection error with the
 * inner exception's Message as the second argument.
 */
#region

using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ExpenseUseCases.Requests;

#endregion

namespace UseCases.ExpenseUseCases.RequestHandlers;

public class ExpenseSelectByIdInteractor : AsyncRequestHandler<ExpenseSelectByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ExpenseSelectByIdInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ExpenseSelectByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var result = await _repository.SingleOrDefault<Expense>(t => t.Id == request.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<Expense>(x => x.GlobalExpense));

            // A Deleted expense counts as missing here, because the query above filters it out.
            if (result == null)
            {
                throw new GeneralException("El registro no existe");
            }

            request.OutputPort.Handle(result);
        }
        catch (Exception e)
        {
            throw new GeneralException($"Error al seleccionar el gasto", e.Message);
        }
    }
}
