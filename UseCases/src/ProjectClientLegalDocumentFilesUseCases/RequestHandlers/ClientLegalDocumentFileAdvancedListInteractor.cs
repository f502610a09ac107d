/*
 * Lists the files attached to one client legal document. The read repository is queried for every
 * ClientLegalDocumentFile whose ClientLegalDocumentId matches the request. The result goes to the
 * request's own output port rather than being returned from the handler.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases.ProjectClientLegalDocumentFilesUseCases.Requests;

namespace UseCases.ProjectClientLegalDocumentFilesUseCases.RequestHandlers;

public class ClientLegalDocumentFileAdvancedListInteractor : AsyncRequestHandler<ClientLegalDocumentFileAdvancedListInputPort>
{
    #region Injection

    private readonly ITelnelorReadRepository _repository;

    public ClientLegalDocumentFileAdvancedListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    #endregion

    protected override async Task Handle(ClientLegalDocumentFileAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var registers = await _repository.Search<ClientLegalDocumentFile>(
                p => p.ClientLegalDocumentId == request.ClientLegalDocumentId);
            
            request.OutputPort.Handle(registers);
        }
        catch (Exception e)
        {
            // Any failure, including one raised inside the output port, is rewrapped in a
            // GeneralException that receives only the inner message text, not the exception
            // object.
            throw new GeneralException(
                $"Error al listar los archivos del contrato",
                e.Message);
        }
    }
}
