/*
 * Lists legal document types for an advanced view. The handler asks the read repository for every
 * record whose status is anything but Deleted and passes the set to the request's output port. The
 * simple list differs: it keeps only Active records.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.LegalDocumentTypeUseCases.Requests;

namespace UseCases.LegalDocumentTypeUseCases.RequestHandlers
{
    public class LegalDocumentTypeAdvancedListInteractor : AsyncRequestHandler<LegalDocumentTypeAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public LegalDocumentTypeAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }
        protected override async Task Handle(LegalDocumentTypeAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var records = await _repository.Search<LegalDocumentType>(t => t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                request.OutputPort.Handle(records);
            }
            catch (Exception ex)
            {
                // Errors from the query and from the output port are rethrown with only their
                // message text.
                throw new GeneralException("Error al obtener el listado de tipos de documentos legales", ex.Message);
            }
        }
    }
}
