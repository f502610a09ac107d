/*
 * Records a real project expense coming from the HH module for the request's project, currency and
 * amount, attached to the non-deleted expense record with Id 1. It validates that expense, the
 * project (loaded with business unit and client) and an active currency, then builds the new
 * entry. It applies exchange history to the new entry and to the project's existing expenses, and
 * compares real against estimated USD totals for that expense. After saving through the unit of
 * work, it publishes an event carrying the entry and whether the estimate was exceeded.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using UseCases.ProjectExpenseUseCases.Notifications;
using UseCases.ProjectExpenseUseCases.Requests;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Project;


namespace UseCases.ProjectExpenseUseCases.RequestHandlers
{
    public class ProjectExpenseCreateFromHHInteractor : AsyncRequestHandler<ProjectExpenseCreateFromHHInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ProjectExpenseCreateFromHHInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ProjectExpenseCreateFromHHInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // If no non-deleted expense with Id 1 exists, the handler stops before any other
                // lookup.
                var expense = await _repository.SingleOrDefault<Expense>(t => t.Id == 1 && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

                if (expense == null)
                {
                    throw new GeneralException("El identificador del gasto no es válido");
                }

                // The business unit and client navigation properties are loaded along with the
                // project.
                var project = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Project.Project>(
                    p => p.Id == request.ProjectId, new BELROREN.Domain.Specifications.IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.Project>(x => x.TelnelorBusinessUnit), new BELROREN.Domain.Specifications.IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.Project>(x => x.Client)
                );

                if (project == null)
                {
                    throw new GeneralException("El proyecto no existe");
                }

                // Currencies are filtered to active ones first, so an inactive currency with a
                // matching Id still yields null and is rejected.
                var currencyType = (await _repository.Search<BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType>(
                    t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active)).FirstOrDefault(c => c.Id == request.CurrencyTypeId);

                if (currencyType == null)
                {
                    throw new GeneralException("El tipo de moneda no es válido");
                }

                var data = new ProjectExpense
                {
                    Project = project,
                    Expense = expense,
                    CurrencyType = currencyType,
                    RealSupplierPayment = request.Amount,
                    Notes = $"Gasto generado automático del módulo de HH. Periodo: {request.Period}",
                    ExpenseType = BELROREN.Domain.Enums.ExpenseTypeEnum.Real
                };

                // The project's existing expenses, loaded with their currency, are the basis for
                // the totals; deleted exchange history is excluded and read without tracking.
                var expenses = await _repository.Search<ProjectExpense>(t => t.ProjectId == request.ProjectId, new BELROREN.Domain.Specifications.IncludeSpecificationBase<ProjectExpense>(x => x.CurrencyType));
                var currencyTypeHistory = await _repository.SearchNoTracking<BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyTypeHistory>(x => x.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

                // Exchange is applied to every existing entry and to the new one before the sums,
                // which read their Usd amounts.
                expenses.ForEach(x =>
                {
                    x.SetExpenseExchange(currencyTypeHistory);
                });

                data.SetExpenseExchange(currencyTypeHistory);

                var realSum =
                    expenses.Where(p => p.ExpenseId == expense.Id && p.ExpenseType == BELROREN.Domain.Enums.ExpenseTypeEnum.Real).Sum(p => p.RealSupplierPaymentUsd);

                var estimatedSum =
                    expenses.Where(p => p.ExpenseId == expense.Id && p.ExpenseType == BELROREN.Domain.Enums.ExpenseTypeEnum.Estimated).Sum(p => p.EstimatedSupplierPaymentUsd);

                // Example: existing real 300 USD plus a new 250 exceeds an estimate of 500, so the
                // flag is true; a total exactly equal to the estimate is not exceeded.
                var estimatedExceeded = realSum + data.RealSupplierPaymentUsd > estimatedSum;

                // Persisting comes before publishing, so a failure in an event handler still
                // leaves the entry saved but surfaces as the wrapped error.
                await _repository.Create(data);
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new ProjectExpenseCreateFromHHEvent(data, "Proceso automático del módulo HH", estimatedExceeded), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every exception, including the validation errors above, is replaced by this one,
                // with the original message passed as the second argument.
                throw new GeneralException("Error al registrar el gasto de las HH", ex.Message);
            }
        }
    }
}
