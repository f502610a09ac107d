/*
 * Lists every legal document of one project supplier with status, payments and currency loaded,
 * applies exchange data from the non-deleted currency history to each, and passes the list to the
 * request's output port. Errors of any kind are rethrown as a GeneralException with a generic
 * message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.RequestHandlers
{
    public class ProjectSupplierLegalDocumentAdvancedListInteractor : AsyncRequestHandler<ProjectSupplierLegalDocumentAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public ProjectSupplierLegalDocumentAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectSupplierLegalDocumentAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Filters on ProjectSupplierId only, so documents of every status come back;
                // compared with the by-id handler it loads fewer navigation properties and uses
                // tracked Search.
                var supplierLegalDocuments = await _repository.Search<ProjectSupplierLegalDocument>(p => p.ProjectSupplierId == request.ProjectSupplierId,
                                                                                                   new IncludeSpecificationBase<ProjectSupplierLegalDocument>(d => d.LegalDocumentStatus),
                                                                                                   new IncludeSpecificationBase<ProjectSupplierLegalDocument>(d => d.SupplierPayments),
                                                                                                   new IncludeSpecificationBase<ProjectSupplierLegalDocument>(d => d.CurrencyType));

                // Loaded once and shared by all documents; it is still queried when the supplier
                // has no documents, in which case ForEach does nothing and an empty list reaches
                // the output port.
                var currencyTypeHistory = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);
                supplierLegalDocuments.ForEach(x => x.SetSupplierDocAndPaymentsExchange(currencyTypeHistory)); // add exhange and change date

                request.OutputPort.Handle(supplierLegalDocuments);
            }
            catch (Exception ex) { throw new GeneralException($"Error al listar los documentos legales del proveedor en el proyecto", ex.Message); }
        }

    }
}
