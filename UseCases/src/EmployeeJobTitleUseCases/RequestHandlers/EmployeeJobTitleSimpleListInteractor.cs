/*
 * Fetches every job title whose status is Active and passes the list to the request's output port;
 * the handler itself returns no value.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.EmployeeJobTitleUseCases.Requests;

namespace UseCases.EmployeeJobTitleUseCases.RequestHandlers
{
    public class EmployeeJobTitleSimpleListInteractor : AsyncRequestHandler<EmployeeJobTitleSimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public EmployeeJobTitleSimpleListInteractor(ITelnelorReadRepository repository) => _repository = repository;

        protected override async Task Handle(EmployeeJobTitleSimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Rows with any status other than Active are left out of the list.
                var employeeJobTitleList = await _repository.Search<EmployeeJobTitle>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
                request.OutputPort.Handle(employeeJobTitleList);
            }
            catch (Exception ex)
            {
                // Any exception from the search or the output port is replaced by a
                // GeneralException that keeps only the original message.
                throw new GeneralException("Error al listar los títilos del puesto de colaborador", ex.Message);
            }
        }
    }
}
