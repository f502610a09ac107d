/*
 * Lists every client acceptance record whose status is not Deleted through the read-only
 * repository and passes the result straight to the request's output port. Handle returns nothing,
 * so callers read the result from that port.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientAcceptanceUseCases.Requests;

namespace UseCases.ClientAcceptanceUseCases.RequestHandlers;

public class ClientAcceptanceAdvancedListInteractor : AsyncRequestHandler<ClientAcceptanceAdvancedListInputPort>
{
    private readonly ITelnelorReadRepository _repository;
    public ClientAcceptanceAdvancedListInteractor(ITelnelorReadRepository repository)
    {
        _repository= repository;
    }
    protected override async Task Handle(ClientAcceptanceAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var clientAcceptances = await _repository.Search<BELROREN.Domain.POCOEntities.CatalogEntities.ClientAcceptanceBy>(t => t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
            request.OutputPort.Handle(clientAcceptances);
        }
        catch (Exception ex)
        {
            // Any failure, including one raised by the output port, is rethrown as a
            // GeneralException that carries only the caught exception's message.
            throw new GeneralException("Error al listar medios de aceptación del cliente", ex.Message);
        }
    }
}
