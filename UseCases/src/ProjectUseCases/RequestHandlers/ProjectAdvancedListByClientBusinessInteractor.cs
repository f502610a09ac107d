using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.RequestHandlers
{
    /// <summary>
    /// Lists the projects with status Approved or ApprovedWithException that have a legal document for the requested client
    /// company, with their related data loaded, and passes them to the request's output port.
    /// </summary>
    public class ProjectAdvancedListByClientBusinessInteractor : AsyncRequestHandler<ProjectAdvancedListByClientBusinessInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ProjectAdvancedListByClientBusinessInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;

        }

        protected override async Task Handle(ProjectAdvancedListByClientBusinessInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // ClientLegalDocuments is included three times, once per chain; each entry loads
                // one path below the documents, so the currency, section 1 invoices and section 2
                // invoices each need their own entry.
                var spec = new List<IncludeSpecificationBase<Project>>
                {
                    new IncludeSpecificationBase<Project>(x => x.TelnelorBusinessUnit),
                    new IncludeSpecificationBase<Project>(x => x.Client),
                    new IncludeSpecificationBase<Project>(x => x.Region),                                   
                    new IncludeSpecificationBase<Project> { Include = p => p.ClientLegalDocuments, ThenIncludes = { p => (p as ProjectClientLegalDocument).CurrencyType } },
                    new IncludeSpecificationBase<Project> { Include = p => p.ClientLegalDocuments, ThenIncludes = { p => (p as ProjectClientLegalDocument).ClientPayments, p => (p as ProjectClientPayment).FinancialReportSection1, p => (p as FinancialReportSection1).InvoiceMaster } },
                    new IncludeSpecificationBase<Project> { Include = p => p.ClientLegalDocuments, ThenIncludes = { p => (p as ProjectClientLegalDocument).ClientPayments, p => (p as ProjectClientPayment).FinancialReportSection2, p => (p as FinancialReportSection2).InvoiceMaster } },
                    new IncludeSpecificationBase<Project>(x => x.ProjectIssues),                    
                };

                // Only projects in status Approved or ApprovedWithException are returned. A project matches when any one of
                // its legal documents belongs to the client company, so all its documents load,
                // including those of other companies.
                var projects = await _repository.Search(
                        (Expression<Func<Project, bool>>)(p => p.ClientLegalDocuments.Any(d => d.ClientBusinessId == request.ClientBusinessId)
                                                          && (p.EntityStatus == BELROREN.Domain.Enums.ProjectStatusEnum.Approved || p.EntityStatus == BELROREN.Domain.Enums.ProjectStatusEnum.ApprovedWithException)),
                        spec.ToArray());

                request.OutputPort.Handle(projects);

            }
            catch (Exception ex)
            {
                // Only the inner message is kept; the original exception and its stack trace are
                // not passed on.
                throw new BELROREN.Domain.Exceptions.GeneralException("Error al listar proyectos de la razón social", ex.Message);
            }
        }
    }
}
