/*
 * Reads the client document types that are currently Active and passes the whole list to the
 * request's output port in one call. Inactive entries are therefore left out here, unlike in the
 * advanced list. Any repository failure is rethrown as a GeneralException with a generic listing
 * message.
 */
using MediatR;
using UseCases.ClientDocumentTypeUseCases.Requests;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace UseCases.ClientDocumentTypeUseCases.RequestHandlers
{
    /// <summary>
    /// Lists only entries whose status is exactly Active, a narrower filter than the advanced list,
    /// which excludes only status Deleted.
    /// </summary>
    public class ClientDocumentTypeSimpleListInteractor : AsyncRequestHandler<ClientDocumentTypeSimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ClientDocumentTypeSimpleListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ClientDocumentTypeSimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // No check is made for an empty result, so whatever Search returns goes straight
                // to the output port.
                List<ClientDocumentType> lista = await _repository.Search<ClientDocumentType>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
                request.OutputPort.Handle(lista);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al obtener el listado de tipos de documentos de cliente", ex.Message);
            }
        }
    }
}
