/*
 * Fetches one DeregisterType by id through the read repository and hands it to the request's
 * output port, treating records in Deleted status as missing.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.DeregisterTypeUseCases.Requests;

namespace UseCases.DeregisterTypeUseCases.RequestHandlers
{
    /// <summary>
    /// Punto de entrada para la consulta de una razón de baja por su identificador
    /// </summary>
    public class DeregisterTypeSelectByIdInteractor : AsyncRequestHandler<DeregisterTypeSelectByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public DeregisterTypeSelectByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(DeregisterTypeSelectByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The status filter keeps soft-deleted records out, so an id removed by the delete
                // handler now gives the not-found error.
                DeregisterType? deregisterType = await _repository.SingleOrDefault<DeregisterType>(t => t.Id == request.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

                if (deregisterType is null)
                {
                    throw new GeneralException("El registro no existe");
                }

                request.OutputPort.Handle(deregisterType);
            }
            catch (Exception ex)
            {
                // The not-found error is caught here too and comes out as the general selection
                // error, with its message passed along.
                throw new GeneralException("Error al seleccionar el registro", ex.Message);
            }
        }
    }
}
