/*
 * Looks up a single client document type and hands it to the request's output port. The query and
 * the not-found check both sit inside the try. A missing entry and a repository error therefore
 * both surface as a GeneralException with the generic selection message.
 */
using MediatR;
using UseCases.ClientDocumentTypeUseCases.Requests;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace UseCases.ClientDocumentTypeUseCases.RequestHandlers
{
    /// <summary>
    /// Fetches one client document type by id, treating soft-deleted entries (status Deleted) as not
    /// found.
    /// </summary>
    public class ClientDocumentTypeSelectByIdInteractor : AsyncRequestHandler<ClientDocumentTypeSelectByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ClientDocumentTypeSelectByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ClientDocumentTypeSelectByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                ClientDocumentType? clientDocumentType = await _repository.SingleOrDefault<ClientDocumentType>(
                    t => t.Id == request.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

                if (clientDocumentType == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // The output port is reached only when an entry was found; on any failure it is
                // not called.
                request.OutputPort.Handle(clientDocumentType);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al seleccionar el registro", ex.Message);
            }
        }
    }
}
