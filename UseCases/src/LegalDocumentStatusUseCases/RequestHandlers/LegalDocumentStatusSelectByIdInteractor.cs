/*
 * Fetches one legal document status by id. The handler asks the read repository for the single
 * record with that id that is not marked Deleted, and passes it to the request's output port. A
 * record that is missing and one that is Deleted are both treated as not found.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.LegalDocumentStatusUseCases.Requests;

namespace UseCases.LegalDocumentStatusUseCases.RequestHandlers
{
    public class LegalDocumentStatusSelectByIdInteractor : AsyncRequestHandler<LegalDocumentStatusSelectByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public LegalDocumentStatusSelectByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }
        protected override async Task Handle(LegalDocumentStatusSelectByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var record = await _repository.SingleOrDefault<LegalDocumentStatus>(t => t.Id == request.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                // The not-found exception thrown here is caught by the catch below and wrapped
                // again. Callers therefore see the selection error, with this text as its second
                // argument.
                if (record == null)
                {
                    throw new GeneralException("El registro no existe");
                }
                request.OutputPort.Handle(record);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al seleccionar el status de documento legal", ex.Message);
            }
        }
    }
}
