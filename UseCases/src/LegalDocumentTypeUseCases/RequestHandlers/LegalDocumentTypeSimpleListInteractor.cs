/*
 * Lists legal document types for a simple view. Only records whose status is exactly Active are
 * read from the repository and passed to the request's output port. Any failure is rethrown as a
 * GeneralException with the same text the advanced list uses, and the inner message as its second
 * argument.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.LegalDocumentTypeUseCases.Requests;

namespace UseCases.LegalDocumentTypeUseCases.RequestHandlers
{
    public class LegalDocumentTypeSimpleListInteractor : AsyncRequestHandler<LegalDocumentTypeSimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public LegalDocumentTypeSimpleListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }
        protected override async Task Handle(LegalDocumentTypeSimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var records = await _repository.Search<LegalDocumentType>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
                request.OutputPort.Handle(records);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al obtener el listado de tipos de documentos legales", ex.Message);
            }
        }
    }
}
