/*
 * Lists deregister types for an advanced listing. The MediatR handler asks the read repository for
 * every DeregisterType whose status is not Deleted and passes the result to the request's output
 * port instead of returning it. Because the output port call sits inside the try, failures from
 * both the search and the port are rethrown as GeneralException.
 */
using MediatR;
using System.Threading;
using System.Threading.Tasks;
using UseCases.DeregisterTypeUseCases.Requests;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Interfaces;

namespace UseCases.DeregisterTypeUseCases.RequestHandlers
{
    public class DeregisterTypeAdvancedListInteractor : AsyncRequestHandler<DeregisterTypeAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public DeregisterTypeAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(DeregisterTypeAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Every status except Deleted is returned, so inactive types still appear in the
                // list.
                var output = await _repository.Search<DeregisterType>(t => t.Status != GeneralStatusEnum.Deleted);
                request.OutputPort.Handle(output);
            }
            catch (System.Exception e)
            {
                // Only the caught exception's Message text goes into the new exception, not the
                // exception object itself.
                throw new GeneralException("Error al listar tipos de baja de colaborador", e.Message);
            }
        }


    }
}
