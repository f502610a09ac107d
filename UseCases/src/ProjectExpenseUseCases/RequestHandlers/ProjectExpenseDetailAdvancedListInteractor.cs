/*
 * Lists the ProjectExpense rows matching both the project id and the expense id, each with its
 * currency. Every row is converted with the non-deleted exchange history and the list goes to the
 * output port. An empty match is passed on as an empty list, not treated as an error.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectExpenseUseCases.Requests;

namespace UseCases.ProjectExpenseUseCases.RequestHandlers;

/// <summary>
/// The project's entries of one expense concept, converted with the exchange history.
/// </summary>
public class ProjectExpenseDetailAdvancedListInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<ProjectExpenseDetailAdvancedListInputPort>
{
    private readonly ITelnelorReadRepository _repository = repository;

    protected override async Task Handle(ProjectExpenseDetailAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Both filters apply together, so the result never mixes concepts or projects.
            var projectExpenses = await _repository.Search<ProjectExpense>(
                t => t.ProjectId == request.ProjectId && t.ExpenseId == request.ExpenseId,
                new IncludeSpecificationBase<ProjectExpense>(x => x.CurrencyType));

            var currenciesTypeHistory = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);

            // The conversion runs before Handle so the output port receives converted values.
            projectExpenses.ForEach(x => x.SetExpenseExchange(currenciesTypeHistory));

            request.OutputPort.Handle(projectExpenses);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al listar los gastos del proyecto", ex.Message);
        }
    }
}
