using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Enums;
using MediatR;
using UseCases.ClientTypeUseCases.Requests;

namespace UseCases.ClientTypeUseCases.RequestHandlers;

/// <summary>
/// Represents an interactor that handles client types simple list requests.
/// </summary>
public class ClientTypeSimpleListInteractor : AsyncRequestHandler<ClientTypeSimpleListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    /// <summary>
    /// Initializes a new instance of the <see cref="ClientTypeSimpleListInteractor"/> class.
    /// </summary>
    /// <param name="repository">The repository to use for querying client types.</param>
    public ClientTypeSimpleListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    /// <summary>
    /// Handles the request to get the active client types simple list.
    /// </summary>
    /// <param name="request">The request containing the output port.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    protected override async Task Handle(ClientTypeSimpleListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Only Active entries are listed, unlike the advanced list, which also includes
            // inactive ones.
            var list = await _repository.Search<ClientType>(t => t.Status == GeneralStatusEnum.Active);
            // No entries gives an empty list, not an error.
            request.OutputPort.Handle(list);
        }
        catch (Exception ex)
        {
            // Any failure is rethrown as a GeneralException carrying only the inner message.
            throw new GeneralException("Error al listar los tipos de cliente", ex.Message);
        }
    }
}
