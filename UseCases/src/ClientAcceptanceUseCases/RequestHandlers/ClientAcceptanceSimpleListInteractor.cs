/*
 * MediatR handler that loads every ClientAcceptanceBy record whose status is Active and passes the
 * collection to the request's output port instead of returning it. Any failure is rethrown as a
 * GeneralException, and that includes a failure inside the output port.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.ClientAcceptanceUseCases.Requests;

namespace UseCases.ClientAcceptanceUseCases.RequestHandlers
{
    public class ClientAcceptanceSimpleListInteractor : AsyncRequestHandler<ClientAcceptanceSimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ClientAcceptanceSimpleListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ClientAcceptanceSimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var products = await _repository.Search<ClientAcceptanceBy>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);

                request.OutputPort.Handle(products);
            }
            catch (Exception ex)
            {
                // Only the original exception's message is kept as the detail, not the exception
                // object, so its type and stack trace are lost.
                throw new GeneralException("Error obteniendo el listado de aceptación del cliente", ex.Message);
            }
        }
    }
}
