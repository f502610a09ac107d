/*
 * Fetches one client acceptance record by id through the read-only repository and passes the found
 * entity to the request's output port. A record marked Deleted is treated as absent.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.ClientAcceptanceUseCases.Requests;

namespace UseCases.ClientAcceptanceUseCases.RequestHandlers;

public class ClientAcceptanceSelectByIdInteractor : AsyncRequestHandler<ClientAcceptanceSelectByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository;
    public ClientAcceptanceSelectByIdInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }
    protected override async Task Handle(ClientAcceptanceSelectByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            
            var clientAcceptance = await _repository.SingleOrDefault<ClientAcceptanceBy>(t => t.Id == request.Id && t.Status != GeneralStatusEnum.Deleted);
            // A missing or deleted record raises the not-found error here. The catch below rewraps
            // it, so the caller gets the outer message with this one as detail.
            if (clientAcceptance is null)
            {
                throw new GeneralException("El registro no existe");
            }
            request.OutputPort.Handle(clientAcceptance);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al obtener la aceptación del cliente solicitada", ex.Message);
        }
    }
}
