/*
 * Lists the files attached to one supplier legal document. Handle searches the read repository for
 * SupplierLegalDocumentFile rows whose SupplierLegalDocumentId equals the request's value. It
 * passes that list to the request's OutputPort instead of returning it, so callers read the result
 * from that port.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases.ProjectSupplierLegalDocumentFileUseCases.Requests;

namespace UseCases.ProjectSupplierLegalDocumentFileUseCases.RequestHandlers
{
    public class SupplierLegalDocumentFileAdvancedListInteractor : AsyncRequestHandler<SupplierLegalDocumentFileAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public SupplierLegalDocumentFileAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected async override Task Handle(SupplierLegalDocumentFileAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                List<SupplierLegalDocumentFile> list = await _repository.Search<SupplierLegalDocumentFile>(p => p.SupplierLegalDocumentId == request.SupplierLegalDocumentId);
                request.OutputPort.Handle(list);
            }
            catch (Exception exception)
            {
                // Errors from both the search and the output port are caught here, and only the
                // original message text is carried into the GeneralException.
                throw new GeneralException("Error al listar los archivos del contrato", exception.Message);
            }
        }
    }
}
