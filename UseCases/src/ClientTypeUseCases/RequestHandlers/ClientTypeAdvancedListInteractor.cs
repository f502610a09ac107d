using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Enums;
using MediatR;
using UseCases.ClientTypeUseCases.Requests;

namespace UseCases.ClientTypeUseCases.RequestHandlers;

/// <summary>
/// Represents an interactor that handles client type advanced list requests.
/// </summary>
public class ClientTypeAdvancedListInteractor : AsyncRequestHandler<ClientTypeAdvancedListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    /// <summary>
    /// Initializes a new instance of the <see cref="ClientTypeAdvancedListInteractor"/> class.
    /// </summary>
    /// <param name="repository">The repository to use for querying client types.</param>
    public ClientTypeAdvancedListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    /// <summary>
    /// Handles the listing of all client types that have not been removed.
    /// </summary>
    /// <param name="request">The request containing the output port.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    protected override async Task Handle(ClientTypeAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Only Removed entries are filtered out, so inactive ones are listed too; the simple
            // list differs in this.
            var list = await _repository.Search<ClientType>(t => t.Status != GeneralStatusEnum.Deleted);
            // An empty result is passed to the output port as is, not treated as an error.
            request.OutputPort.Handle(list);
        }
        catch (Exception ex)
        {
            // Every failure, including one raised by the output port, is rethrown as a
            // GeneralException carrying only the inner message.
            throw new GeneralException("Error al listar los registros", ex.Message);
        }
    }
}
