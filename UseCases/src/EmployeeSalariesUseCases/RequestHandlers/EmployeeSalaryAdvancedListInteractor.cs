/*
 * Lists the salary records of one employee. The interactor queries the read repository by
 * EmployeeId and passes the result to the output port carried on the request, returning nothing
 * itself.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;
using UseCases.EmployeeSalariesUseCases.Requests;

namespace UseCases.EmployeeSalariesUseCases.RequestHandlers
{
    public class EmployeeSalaryAdvancedListInteractor : AsyncRequestHandler<EmployeeSalaryAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public EmployeeSalaryAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            this._repository = repository;
        }

        protected override async Task Handle(EmployeeSalaryAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var result = await this._repository.Search<EmployeeSalary>(x => x.EmployeeId == request.EmployeeId);

                request.OutputPort.Handle(result);
            }
            catch (Exception ex)
            {
                // Any failure in the search or in the output port is rethrown as GeneralException
                // with the original as inner exception, so callers see one exception type.
                throw new GeneralException("Error al listar los datos", ex);
            }
        }
    }
}
