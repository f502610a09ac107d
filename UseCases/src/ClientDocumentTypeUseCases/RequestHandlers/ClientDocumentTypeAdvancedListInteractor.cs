using MediatR;
using UseCases.ClientDocumentTypeUseCases.Requests;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace UseCases.ClientDocumentTypeUseCases.RequestHandlers
{
    /// <summary>
    /// Lists every client document type whose status is not Deleted, so soft-deleted entries are left out
    /// while both active and inactive ones are returned.
    /// </summary>
    public class ClientDocumentTypeAdvancedListInteractor : AsyncRequestHandler<ClientDocumentTypeAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ClientDocumentTypeAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ClientDocumentTypeAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                List<ClientDocumentType> lista = await _repository.Search<ClientDocumentType>(t => t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                request.OutputPort.Handle(lista);
            }
            catch (Exception ex)
            {
                // Any failure, including one from the output port, is rethrown as GeneralException
                // carrying only the inner message; the original stack trace is not kept.
                throw new GeneralException("Error al listar tipos de documentos de cliente", ex.Message);
            }
        }
    }
}
