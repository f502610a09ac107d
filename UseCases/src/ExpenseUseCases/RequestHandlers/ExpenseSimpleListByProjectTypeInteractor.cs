/*
 * Lists active expenses for either the manager side or the non-manager side, as chosen by the
 * request's IsPm flag, and passes them to the request's output port. Any failure in the query or
 * the port is rethrown as a GeneralException that carries the original message as detail.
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

public class ExpenseSimpleListByProjectTypeInteractor : AsyncRequestHandler<ExpenseSimpleListByProjectTypeInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ExpenseSimpleListByProjectTypeInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ExpenseSimpleListByProjectTypeInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // For a manager (IsPm true) only expenses without OnlyForPSPM are returned, and
            // otherwise only those with it, so the two sets never overlap.
            var result = await _repository.Search<Expense>(p => p.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active && p.GlobalExpense.OnlyForPSPM == !request.IsPm);

            // The output port receives the list exactly as Search returned it, with no further
            // filtering or ordering here.
            request.OutputPort.Handle(result);
        }
        catch (Exception e)
        {
            throw new GeneralException($"Error al listar los tipos de gastos", e.Message);
        }
    }
}
