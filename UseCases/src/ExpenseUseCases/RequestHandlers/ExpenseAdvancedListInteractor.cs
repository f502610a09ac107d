/*
 * Loads every expense not marked Deleted, with its GlobalExpense included, and passes the list to
 * the request's output port instead of returning it. Any failure, including one thrown inside the
 * output port, is rethrown as a GeneralException carrying the original message.
 */
#region

using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ExpenseUseCases.Requests;

#endregion

namespace UseCases.ExpenseUseCases.RequestHandlers;

public class ExpenseAdvancedListInteractor : AsyncRequestHandler<ExpenseAdvancedListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ExpenseAdvancedListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ExpenseAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var result = await _repository.Search<Expense>(t => t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<Expense>(x => x.GlobalExpense));
            request.OutputPort.Handle(result);
        }
        catch (Exception e)
        {
            throw new BELROREN.Domain.Exceptions.GeneralException($"Error obteniendo el listado de gastos y detalles", e.Message);
        }
    }
}
