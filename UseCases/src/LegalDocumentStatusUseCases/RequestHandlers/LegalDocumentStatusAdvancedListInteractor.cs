/*
 * Lists legal document statuses for an advanced view. The handler asks the read repository for
 * every record not marked Deleted and passes the result to the request's output port instead of
 * returning it.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.LegalDocumentStatusUseCases.Requests;

namespace UseCases.LegalDocumentStatusUseCases.RequestHandlers
{
    public class LegalDocumentStatusAdvancedListInteractor : AsyncRequestHandler<LegalDocumentStatusAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public LegalDocumentStatusAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }
        protected override async Task Handle(LegalDocumentStatusAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var records = await _repository.Search<LegalDocumentStatus>(t => t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                request.OutputPort.Handle(records);
            }
            catch (Exception ex)
            {
                // Failures from both the query and the output port end up here. Only the inner
                // exception's message text is carried into the new exception.
                throw new GeneralException("Error al obtener listado de status para documentos legales", ex.Message);
            }
        }
    }
}
