/*
 * Lists the expenses for one project and reports the USD balance between what the client was
 * billed and what the project costs. It loads the project with its client legal documents, their
 * currency types and client payments, and throws if the project is not found. It then fetches
 * expenses, each with only this project's expense rows and their currencies, drops some for PM
 * projects, and applies exchange rates from non-deleted currency history. The expense list and the
 * balance go to the request's output port, and any failure is rethrown as a GeneralException
 * carrying the inner message.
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

public class ProjectExpenseAdvancedListInteractor : AsyncRequestHandler<ProjectExpenseAdvancedListInputPort>
{
  private readonly ITelnelorRepository _repository;

  public ProjectExpenseAdvancedListInteractor(ITelnelorRepository repository)
  {
    _repository = repository;
  }

  protected override async Task Handle(ProjectExpenseAdvancedListInputPort request, CancellationToken cancellationToken)
  {
    try
    {
      // Both specifications start from ClientLegalDocuments, so CurrencyType and ClientPayments
      // are each loaded beneath it.
      var project =
          await _repository
            .SingleOrDefault<Project>(
              p => p.Id == request.ProjectId,
              new IncludeSpecificationBase<Project>
              {
                Include = p => p.ClientLegalDocuments,
                ThenIncludes = { x => (x as ProjectClientLegalDocument).CurrencyType }
              },
              new IncludeSpecificationBase<Project>
              {
                Include = p => p.ClientLegalDocuments,
                ThenIncludes = { x => (x as ProjectClientLegalDocument).ClientPayments }
              }
            );

      if (project == null)
      {
        throw new GeneralException("El identificador del proyecto no es válido");
      }

      // An expense with status Deleted is still listed if any of its project expenses has a positive
      // estimated or real supplier payment.
      var expenses =
          await _repository
            .Search<Expense>(
              e => e.Status != GeneralStatusEnum.Deleted 
                   || (e.ProjectExpenses != null && e.ProjectExpenses.Any(t => t.EstimatedSupplierPayment > 0 || t.RealSupplierPayment > 0)),
              new IncludeSpecificationBase<Expense>(e => e.GlobalExpense),
              new IncludeSpecificationBase<Expense>
              {
                Include = p => p.ProjectExpenses.Where(t => t.ProjectId == project.Id),
                ThenIncludes = { x => (x as ProjectExpense).CurrencyType }
              }
            );

      // For PM projects, expenses whose global expense is flagged OnlyForPSPM are removed; this
      // relies on GlobalExpense having been included above.
      if (project.ProjectProcurementType == ProjectProcurementTypeEnum.PM)
      {
        expenses = expenses.Where(e => !e.GlobalExpense.OnlyForPSPM).ToList();
      }

      var currenciesTypeHistory = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);

      // Exchange values must be set before the totals below, which read the converted USD amounts.
      foreach (var e in expenses.SelectMany(x => x.ProjectExpenses))
      {
        e.SetExpenseExchange(currenciesTypeHistory);
      }

      project.SetClientDocAndPaymentsExchange(currenciesTypeHistory);
      project.SetExpensesExchange(currenciesTypeHistory);

      // The balance is the client documents' USD subtotal minus the project expenses' USD client
      // cost, so documents of 1000 and expenses of 750 give 250.
      var pTotalUsd = project.Expenses.Sum(e => e.ClientCostUsd);
      var cTotalUsd = project.ClientLegalDocuments.Sum(d => d.SubTotalUsd);

      request
        .OutputPort
        .Handle(
          (
            expenses,
            cTotalUsd - pTotalUsd
          )
        );
    }
    catch (Exception x)
    {
      // The not-found error above is also caught here and rewrapped, keeping only its message.
      throw new GeneralException("Error al listar los gastos del proyecto", x.Message);
    }
  }
}
