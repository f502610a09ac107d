/*
 * Handles a request for the projects linked to one supplier. It queries the read repository for
 * matching projects, with their related data loaded eagerly, and then hands the list to the
 * request's output port instead of returning it. Any exception thrown during the query or the
 * output step is rethrown as a GeneralException that carries the original message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR gets no return value from this handler. Results reach the caller only through
    /// request.OutputPort, so a null OutputPort throws inside the try block and surfaces as a
    /// GeneralException.
    /// </summary>
    public class ProjectAdvancedListBySupplierInteractor : AsyncRequestHandler<ProjectAdvancedListBySupplierInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ProjectAdvancedListBySupplierInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectAdvancedListBySupplierInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Keeps only projects whose status is neither Draft nor Rejected and that list the requested
                // supplier. Each ThenIncludes chain loads one path in order, so the section 1 and
                // section 2 payment paths are separate specs sharing the same ClientLegalDocuments
                // root.
                var projects = await _repository.Search<Project>(
                p => ((p.EntityStatus != BELROREN.Domain.Enums.ProjectStatusEnum.Draft) && (p.EntityStatus != BELROREN.Domain.Enums.ProjectStatusEnum.Rejected)) && (p.Suppliers.Any(s => s.SupplierId == request.SupplierId)),
                new IncludeSpecificationBase<Project>(x => x.TelnelorBusinessUnit),
                new IncludeSpecificationBase<Project>(x => x.Client),
                new IncludeSpecificationBase<Project>(x => x.Region),
                new IncludeSpecificationBase<Project> { Include = p => p.ClientLegalDocuments, ThenIncludes = { p => ((p as ProjectClientLegalDocument).CurrencyType) } },
                new IncludeSpecificationBase<Project> { Include = p => p.ClientLegalDocuments, ThenIncludes = { p => ((p as ProjectClientLegalDocument).ClientPayments), p => ((p as ProjectClientPayment).FinancialReportSection1), p => ((p as FinancialReportSection1).InvoiceMaster) } },
                new IncludeSpecificationBase<Project> { Include = p => p.ClientLegalDocuments, ThenIncludes = { p => ((p as ProjectClientLegalDocument).ClientPayments), p => ((p as ProjectClientPayment).FinancialReportSection2), p => ((p as FinancialReportSection2).InvoiceMaster) } },
                new IncludeSpecificationBase<Project>(x => x.ProjectIssues));
                // The output port receives the whole project list. The list may be empty when no
                // project matches, and the handler passes it on either way.
                request.OutputPort.Handle(projects);
            }
            catch (Exception error)
            {
                // Only error.Message is kept, so the inner exception object and its stack trace
                // are not attached. Cancellation exceptions are caught and wrapped the same way.
                throw new GeneralException("Error al consultar proyectos del colaborador", error.Message);
            }
        }
    }
}
