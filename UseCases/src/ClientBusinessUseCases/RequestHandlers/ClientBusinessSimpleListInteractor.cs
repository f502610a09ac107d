/*
 * Lists every Active client business, across all clients, through the read repository and passes
 * the result unchanged to the output port.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientBusinessUseCases.Requests;

namespace UseCases.ClientBusinessUseCases.RequestHandlers;

/// <summary>
/// Lists the Active business entities of every client, with the client loaded for the full name.
/// </summary>
public class ClientBusinessSimpleListInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<ClientBusinessSimpleListInputPort>
{
    private readonly ITelnelorReadRepository _repository = repository;

    protected override async Task Handle(ClientBusinessSimpleListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Only Active passes the filter; Inactive businesses and every other status are left
            // out.
            var clientBusinesses = await _repository.Search<ClientBusiness>(cb => cb.EntityStatus == ClientStatusEnum.Active,
                new IncludeSpecificationBase<ClientBusiness>(cb => cb.Client));
            request.OutputPort.Handle(clientBusinesses);
        }
        catch (Exception ex)
        {
            // Failures are rethrown as a GeneralException carrying the inner message as the second
            // argument.
            throw new GeneralException("Error al obtener el listado de razones sociales", ex.Message);
        }
    }
}
