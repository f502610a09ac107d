/*
 * Fetches every job level whose status is Active and passes the list to the request's output port;
 * the handler itself returns no value.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.EmployeeJobLevelUseCases.Requests;

namespace UseCases.EmployeeJobLevelUseCases.RequestHandlers
{
    public class EmployeeJobLevelSimpleListInteractor : AsyncRequestHandler<EmployeeJobLevelSimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public EmployeeJobLevelSimpleListInteractor(ITelnelorReadRepository repository) => _repository = repository;

        protected override async Task Handle(EmployeeJobLevelSimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Rows with any status other than Active are left out of the list.
                var employeeJobLevelList = await _repository.Search<EmployeeJobLevel>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
                request.OutputPort.Handle(employeeJobLevelList);
            }
            catch (Exception ex)
            {
                // Any exception from the search or the output port is replaced by a
                // GeneralException that keeps only the original message.
                throw new GeneralException("Error al listar los niveles del puesto de colaborador", ex.Message);
            }
        }
    }
}
