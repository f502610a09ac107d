/*
 * Fetches one project expense by id, with its expense and currency type, and hands it to the
 * request's output port; any failure, a missing record included, is rethrown as a
 * GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectExpenseUseCases.Requests;

namespace UseCases.ProjectExpenseUseCases.RequestHandlers
{

    public class ProjectExpenseDetailByIdInteractor : AsyncRequestHandler<ProjectExpenseDetailByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public ProjectExpenseDetailByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectExpenseDetailByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The includes load Expense and CurrencyType in the same query.
                var gasto = await _repository.SingleOrDefault<ProjectExpense>(t => t.Id == request.ProjectExpenseId,
                    new IncludeSpecificationBase<ProjectExpense>[]
                    {
                        new IncludeSpecificationBase<ProjectExpense>(pe => pe.Expense),
                        new IncludeSpecificationBase<ProjectExpense>(pe => pe.CurrencyType)
                    });

                if (gasto == null)
                {
                    // The catch below catches this, so callers get it wrapped as a
                    // GeneralException.
                    throw new Exception("El registro no existe");
                }

                // The result leaves through the output port, not a return value.
                request.OutputPort.Handle(gasto);
            }
            catch (Exception ex)
            {
                // Only the message is kept; the inner exception's type and stack trace are
                // dropped.
                throw new GeneralException("Error al seleccionar el gasto del proyecto", ex.Message);
            }
        }
    }
}
