/*
 * Reads one expense concept for a single project and changes nothing. It loads the concept with
 * its GlobalExpense and only the ProjectExpense rows of request.ProjectId, each with its currency.
 * Each row is then converted with the non-deleted exchange history, and the whole Expense goes to
 * the output port.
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
/// One expense concept of the catalog with the project's entries of it, converted with the
/// exchange history (the shape ProjectExpenseSelectedPresenter reads).
/// </summary>
public class ProjectExpenseByIdInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<ProjectExpenseByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository = repository;

    protected override async Task Handle(ProjectExpenseByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The Where inside Include is a filtered include, so entries of other projects never
            // load; ThenIncludes adds each loaded entry's CurrencyType.
            var expense = await _repository.SingleOrDefault<Expense>(e => e.Id == request.ExpenseId,
                new IncludeSpecificationBase<Expense>(e => e.GlobalExpense),
                new IncludeSpecificationBase<Expense>
                {
                    Include = p => p.ProjectExpenses.Where(t => t.ProjectId == request.ProjectId),
                    ThenIncludes = { x => (x as ProjectExpense).CurrencyType }
                });

            if (expense == null)
            {
                throw new GeneralException("El identificador del gasto no es válido");
            }

            // Deleted history rows take no part in the conversion; they are read without tracking
            // because they are only consulted.
            var currenciesTypeHistory = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);

            // A concept with no entries in this project is not an error; only the concept itself
            // must exist.
            foreach (var e in expense.ProjectExpenses)
            {
                e.SetExpenseExchange(currenciesTypeHistory);
            }

            request.OutputPort.Handle(expense);
        }
        catch (Exception ex)
        {
            // Every exception, the not-found one above included, is rethrown as a new
            // GeneralException carrying the inner message as its second argument.
            throw new GeneralException("Error al seleccionar el gasto del proyecto", ex.Message);
        }
    }
}
