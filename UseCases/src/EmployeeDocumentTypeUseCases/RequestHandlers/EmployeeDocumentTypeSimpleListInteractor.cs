/*
 * Lists the active employee document types. The handler searches the read repository for
 * EmployeeDocumentType rows whose Status is Active and hands the list to the request's OutputPort.
 * Any exception in either step is rethrown as a GeneralException with the original message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UseCases.EmployeeDocumentTypeUseCases.Requests;

namespace UseCases.EmployeeDocumentTypeUseCases.RequestHandlers
{
    public class EmployeeDocumentTypeSimpleListInteractor : AsyncRequestHandler<EmployeeDocumentTypeSimpleListInputPort>
    {

        private readonly ITelnelorReadRepository _repository;
        public EmployeeDocumentTypeSimpleListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(EmployeeDocumentTypeSimpleListInputPort request,
            CancellationToken cancellationToken)
        {
            try
            {
                List<EmployeeDocumentType> results =
                    await _repository.Search<EmployeeDocumentType>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);

                // Results are delivered here rather than returned, so a caller must read them from
                // the output port it attached to the request.
                request.OutputPort.Handle(results);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al listar documentos del colaborador", ex.Message);
            }
        }
    }
}
