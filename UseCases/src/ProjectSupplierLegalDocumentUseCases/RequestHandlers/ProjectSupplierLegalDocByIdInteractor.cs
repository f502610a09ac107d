/*
 * Fetches one supplier legal document by id with its type, status, payments, currency, files and
 * delivery type, then applies exchange data from the non-deleted currency history and hands the
 * entity to the request's output port. The handler returns nothing, so the presenter behind
 * OutputPort is the only receiver of the result. Any failure, including a missing record, comes
 * out as a GeneralException with a generic message.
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
    /// <summary>
    /// MediatR handler with no response type, so the loaded document leaves only through
    /// request.OutputPort.
    /// </summary>
    public class ProjectSupplierLegalDocByIdInteractor : AsyncRequestHandler<ProjectSupplierLegalDocByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public ProjectSupplierLegalDocByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectSupplierLegalDocByIdInputPort request, CancellationToken cancellationToken)
        {
            // The catch below also wraps the not-found GeneralException thrown inside this block,
            // so callers get the generic message with the original text passed as the second
            // argument.
            try
            {
                // Each IncludeSpecificationBase adds one navigation property to load along with
                // the document; an unmatched id yields null here rather than throwing.
                var supplierLegalDoc = await _repository.SingleOrDefault<ProjectSupplierLegalDocument>(p => p.Id == request.SupplierLegalDocId,
                                                                                                       new IncludeSpecificationBase<ProjectSupplierLegalDocument>(d => d.LegalDocumentType),
                                                                                                       new IncludeSpecificationBase<ProjectSupplierLegalDocument>(d => d.LegalDocumentStatus),
                                                                                                       new IncludeSpecificationBase<ProjectSupplierLegalDocument>(d => d.SupplierPayments),
                                                                                                       new IncludeSpecificationBase<ProjectSupplierLegalDocument>(d => d.CurrencyType),
                                                                                                       new IncludeSpecificationBase<ProjectSupplierLegalDocument>(x => x.Files),
                                                                                                       new IncludeSpecificationBase<ProjectSupplierLegalDocument>(x => x.DeliveryType)
                                                                                                      );
                if (supplierLegalDoc == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // All history rows not marked Deleted are read without tracking, not only rows for
                // this document's currency, and they must be loaded before the exchange call below
                // receives them.
                var currencyTypeHistory = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);
                supplierLegalDoc.SetSupplierDocAndPaymentsExchange(currencyTypeHistory); // add exhange and change date

                request.OutputPort.Handle(supplierLegalDoc);
            }
            catch (Exception ex) { throw new GeneralException($"Error al consultar el documento del proveedor", ex.Message); }
        }

    }
}
