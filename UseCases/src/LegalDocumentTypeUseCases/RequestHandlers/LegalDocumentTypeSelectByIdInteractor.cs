/*
 * Fetches one legal document type by id. The handler looks up the single record that matches the
 * request's Id and is not marked Deleted, then sends it to the output port; nothing is returned to
 * the caller directly.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.LegalDocumentTypeUseCases.Requests;

namespace UseCases.LegalDocumentTypeUseCases.RequestHandlers
{
    public class LegalDocumentTypeSelectByIdInteractor : AsyncRequestHandler<LegalDocumentTypeSelectByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public LegalDocumentTypeSelectByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }
        protected override async Task Handle(LegalDocumentTypeSelectByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var record = await _repository.SingleOrDefault<LegalDocumentType>(t => t.Id == request.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                // A missing or Deleted record throws here. The catch below turns that into the
                // selection error and keeps this text as the second argument.
                if (record == null)
                {
                    throw new GeneralException("El registro no existe");
                }
                request.OutputPort.Handle(record);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al seleccionar el tipo de documento legal", ex.Message);
            }
        }
    }
}
