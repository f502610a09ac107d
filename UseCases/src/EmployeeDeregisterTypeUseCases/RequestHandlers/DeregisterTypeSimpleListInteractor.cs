/*
 * Lists the deregister types that are currently active. The handler queries the read repository
 * for DeregisterType rows with Status Active and delivers them through the request's OutputPort
 * rather than as a return value. Errors raised by the search or by the output port are wrapped in
 * a GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UseCases.EmployeeDeregisterTypeUseCases.Requests;

namespace UseCases.EmployeeDeregisterTypeUseCases.RequestHandlers
{
    public class DeregisterTypeSimpleListInteractor : AsyncRequestHandler<DeregisterTypeSimpleListInputPort>
    {

        private readonly ITelnelorReadRepository _repository;
        public DeregisterTypeSimpleListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(DeregisterTypeSimpleListInputPort request,
            CancellationToken cancellationToken)
        {
            try
            {
                List<DeregisterType> results =
                    await _repository.Search<DeregisterType>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);

                request.OutputPort.Handle(results);
            }
            catch (Exception ex)
            {
                // The caught exception's message, not the exception object itself, goes into the
                // GeneralException.
                throw new GeneralException("Error al listar los tipos de baja de colaborador", ex.Message);
            }
        }
    }
}
