using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Enums;
using MediatR;
using UseCases.ClientTypeUseCases.Requests;

namespace UseCases.ClientTypeUseCases.RequestHandlers;

/// <summary>
/// Represents an interactor that handles client type selection by ID requests.
/// </summary>
public class ClientTypeSelectByIdInteractor : AsyncRequestHandler<ClientTypeByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    /// <summary>
    /// Initializes a new instance of the <see cref="ClientTypeSelectByIdInteractor"/> class.
    /// </summary>
    /// <param name="repository">The repository to use for querying client types.</param>
    public ClientTypeSelectByIdInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    /// <summary>
    /// Handles the selection of a client type by its ID.
    /// </summary>
    /// <param name="request">The request containing the client type ID and output port.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    protected override async Task Handle(ClientTypeByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // A Removed entry is treated as nonexistent; inactive entries are still returned.
            var item = await _repository.SingleOrDefault<ClientType>(t => t.Id == request.Id && t.Status != GeneralStatusEnum.Deleted);
            if (item == null)
            {
                // This throw is caught below and rewrapped, so the caller gets the generic message
                // with this one as detail.
                throw new GeneralException("El registro no existe");
            }

            // The output port is called only when an entry was found.
            request.OutputPort.Handle(item);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al seleccionar el registro", ex.Message);
        }
    }
}
