/*
 * Lists active expenses with their GlobalExpense for a given project. When the project's
 * procurement type is PM, it drops expenses whose GlobalExpense is flagged OnlyForPSPM. Results go
 * to the request's output port, and failures are rethrown as GeneralException with the inner
 * message.
 */
#region

using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ExpenseUseCases.Requests;

#endregion

namespace UseCases.ExpenseUseCases.RequestHandlers;

public class ExpenseSimpleListInteractor : AsyncRequestHandler<ExpenseSimpleListInputPort>
{
    #region Constructor

    private readonly ITelnelorReadRepository _repository;

    public ExpenseSimpleListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }


    #endregion

    protected override async Task Handle(ExpenseSimpleListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Only the Active status is kept here, which is narrower than the not-Deleted filter
            // used by the advanced list.
            var result = await _repository.Search<Expense>(t => t.Status == GeneralStatusEnum.Active,
                new IncludeSpecificationBase<Expense>(x => x.GlobalExpense));

            var project = await _repository.SingleOrDefault<Project>(p => p.Id == request.ProjectId);
            // If no project matches ProjectId, project is null and ?. yields null. The comparison
            // is then false, so the full active list is passed on unfiltered.
            if (project?.ProjectProcurementType == ProjectProcurementTypeEnum.PM)
            {
                result = result.Where(e => !e.GlobalExpense.OnlyForPSPM).ToList();
            }

            request.OutputPort.Handle(result);
        }
        catch (Exception e)
        {
            throw new GeneralException($"Error obteniendo el listado de gastos", e.Message);
        }
    }
}
