/*
 * Fetches one ProjectSupplier by id with its supplier and legal documents, each document with its
 * status, currency type and payments, and hands it to the request's OutputPort. Unlike the list
 * handler, it applies no exchange data from currency-type history. A missing record raises a
 * GeneralException inside the try, so the catch rewraps it too.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using UseCases.ProjectSupplierUseCases.Requests;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ProjectSupplierUseCases.RequestHandlers
{
    public class ProjectSupplierByIdInteractor : AsyncRequestHandler<ProjectSupplierByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ProjectSupplierByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectSupplierByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var result = await _repository.SingleOrDefault<ProjectSupplier>(p => p.Id == request.ProjectSupplierId,
                    new BELROREN.Domain.Specifications.IncludeSpecificationBase<ProjectSupplier>(p => p.Supplier),
                    new BELROREN.Domain.Specifications.IncludeSpecificationBase<ProjectSupplier>
                    {
                        Include = p => p.LegalDocuments,
                        ThenIncludes = { d => (d as ProjectSupplierLegalDocument).LegalDocumentStatus }
                    },
                    new BELROREN.Domain.Specifications.IncludeSpecificationBase<ProjectSupplier>
                    {
                        Include = p => p.LegalDocuments,
                        ThenIncludes = { d => (d as ProjectSupplierLegalDocument).CurrencyType }
                    },
                    new BELROREN.Domain.Specifications.IncludeSpecificationBase<ProjectSupplier>
                    {
                        Include = p => p.LegalDocuments,
                        ThenIncludes = { d => (d as ProjectSupplierLegalDocument).SupplierPayments }
                    });

                // SingleOrDefault yields null when no id matches; this stops a null from reaching
                // the output port.
                if (result == null)
                    throw new GeneralException("El registro no existe");

                request.OutputPort.Handle(result);
            }
            catch (Exception ex)
            {
                // A not-found error also lands here, so callers see this message with the
                // not-found text passed as the detail argument.
                throw new GeneralException("Error al consultar el proveedor del proyecto", ex.Message);
            }
        }
    }
}
