/*
 * Lists the employee contract types that are still in use. The handler asks the read repository
 * for EmployeeContractType rows whose Status is Active and passes that list to the request's
 * OutputPort, returning nothing itself. Any exception from the search or the output port is
 * rethrown as a GeneralException carrying the original message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UseCases.EmployeeContractTypeUseCases.Requests;

namespace UseCases.EmployeeContractTypeUseCases.RequestHandlers
{
    public class EmployeeContractTypeSimpleListInteractor : AsyncRequestHandler<EmployeeContractTypeSimpleListInputPort>
    {

        private readonly ITelnelorReadRepository _repository;
        public EmployeeContractTypeSimpleListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(EmployeeContractTypeSimpleListInputPort request,
            CancellationToken cancellationToken)
        {
            try
            {
                // Rows with any status other than Active are left out of the list.
                List<EmployeeContractType> results =
                    await _repository.Search<EmployeeContractType>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);

                request.OutputPort.Handle(results);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al lista los tipos de contrato de colaborador", ex.Message);
            }
        }
    }
}
