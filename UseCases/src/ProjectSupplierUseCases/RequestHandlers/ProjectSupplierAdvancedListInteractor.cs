/*
 * Loads every ProjectSupplier of the requested project with its supplier and its legal documents,
 * each document with its payments and currency type. It then reads the non-deleted currency-type
 * history and lets each supplier apply it to its documents and payments. The list goes to the
 * request's OutputPort, since the handler returns nothing itself. Any failure is rethrown as a
 * GeneralException with a fixed message plus the original message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using UseCases.ProjectSupplierUseCases.Requests;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ProjectSupplierUseCases.RequestHandlers
{
    public class ProjectSupplierAdvancedListInteractor : AsyncRequestHandler<ProjectSupplierAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ProjectSupplierAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectSupplierAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var results = await _repository.Search<ProjectSupplier>(p => p.ProjectId == request.ProjectId,
                    new BELROREN.Domain.Specifications.IncludeSpecificationBase<ProjectSupplier>(ps => ps.Supplier),
                    new BELROREN.Domain.Specifications.IncludeSpecificationBase<ProjectSupplier>
                    {
                        Include = ps => ps.LegalDocuments,
                        ThenIncludes = { d => (d as ProjectSupplierLegalDocument).SupplierPayments }
                    },
                    new BELROREN.Domain.Specifications.IncludeSpecificationBase<ProjectSupplier>
                    {
                        Include = ps => ps.LegalDocuments,
                        ThenIncludes = { d => (d as ProjectSupplierLegalDocument).CurrencyType }
                    });

                // History is read without change tracking and with no filter by currency or date,
                // so every supplier receives the full list.
                var currencyTypeHistory = await _repository.SearchNoTracking<BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyTypeHistory>(
                    x => x.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                results.ForEach(x => x.SetSupplierDocAndPaymentsExchange(currencyTypeHistory));

                request.OutputPort.Handle(results);
            }
            catch (Exception ex)
            {
                // Only ex.Message is passed on, so the inner exception object and its stack trace
                // are not kept here.
                throw new GeneralException("Error al listar proveedores del proyecto", ex.Message);
            }
        }
    }
}
