/*
 * Loads one project by id with its staff, catalog references, expenses and client legal documents,
 * then applies currency exchange history to it and hands it to the request's output port. A single
 * read repository serves both queries: the project lookup with its includes, and a no-tracking
 * search for exchange history. The three exchange setters on the project all receive the same
 * history list. The handler returns nothing, so the result reaches the caller only through the
 * output port. Any failure, including a project that is not found, surfaces as a GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR handler with no response value; the loaded project goes out through
    /// request.OutputPort instead.
    /// </summary>
    public class ProjectGeneralReportInteractor : AsyncRequestHandler<ProjectGeneralReportInputPort>
    {
        /// <summary>
        /// Read-only repository used for the project lookup and the exchange history search.
        /// </summary>
        private readonly ITelnelorReadRepository _repository;

        public ProjectGeneralReportInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectGeneralReportInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Only client legal documents in Pending or Approved status are included, and each
                // of their include specs repeats that same filter. Each spec follows one chain of
                // related data, so several specs are needed for one collection. Where a
                // ThenIncludes list has two entries, it steps from the document to its
                // ClientBusiness and then to one reference of that business: its type, its
                // industry or its address country.
                var project = await _repository.SingleOrDefault(p => p.Id == request.ProjectId,
                    new IncludeSpecificationBase<Project>
                    {
                        Include = p => p.StaffList,
                        ThenIncludes = { x => (x as ProjectStaff)!.Employee }
                    },
                    new IncludeSpecificationBase<Project>(p => p.Assignment),
                    new IncludeSpecificationBase<Project>(p => p.Region),
                    new IncludeSpecificationBase<Project>(p => p.CurrencyType),
                    new IncludeSpecificationBase<Project>(p => p.RealEstateType),
                    new IncludeSpecificationBase<Project>(x => x.ProjectDelivery),
                    new IncludeSpecificationBase<Project>(p => p.PrincipalOrAdvisoryAgency),
                    new IncludeSpecificationBase<Project>
                    {
                        Include = p => p.ClientLegalDocuments.Where(d => d.Status == GenericFlowStatusEnum.Pending || d.Status == GenericFlowStatusEnum.Approved),
                        ThenIncludes =
                        {
                            d => (d as ProjectClientLegalDocument)!.ClientBusiness,
                            c => (c as ClientBusiness)!.ClientType
                        }
                    },
                    new IncludeSpecificationBase<Project>
                    {
                        Include = p => p.ClientLegalDocuments.Where(d => d.Status == GenericFlowStatusEnum.Pending || d.Status == GenericFlowStatusEnum.Approved),
                        ThenIncludes =
                        {
                            d => (d as ProjectClientLegalDocument)!.ClientBusiness,
                            c => (c as ClientBusiness)!.ClientIndustry
                        }
                    },
                    new IncludeSpecificationBase<Project>
                    {
                        Include = p => p.ClientLegalDocuments.Where(d => d.Status == GenericFlowStatusEnum.Pending || d.Status == GenericFlowStatusEnum.Approved),
                        ThenIncludes =
                        {
                            d => (d as ProjectClientLegalDocument)!.ClientBusiness,
                            c => (c as ClientBusiness)!.Address.Country
                        }
                    },
                    new IncludeSpecificationBase<Project>
                    {
                        Include = p => p.ClientLegalDocuments.Where(d => d.Status == GenericFlowStatusEnum.Pending || d.Status == GenericFlowStatusEnum.Approved),
                        ThenIncludes = { d => (d as ProjectClientLegalDocument)!.CurrencyType }
                    },
                    new IncludeSpecificationBase<Project>
                    {
                        Include = p => p.ClientLegalDocuments.Where(d => d.Status == GenericFlowStatusEnum.Pending || d.Status == GenericFlowStatusEnum.Approved),
                        ThenIncludes = { d => (d as ProjectClientLegalDocument)!.DocumentLegalStatus }
                    },
                    new IncludeSpecificationBase<Project>
                    {
                        Include = p => p.ClientLegalDocuments.Where(d => d.Status == GenericFlowStatusEnum.Pending || d.Status == GenericFlowStatusEnum.Approved),
                        ThenIncludes = { d => (d as ProjectClientLegalDocument)!.LegalDocumentType }
                    },
                    new IncludeSpecificationBase<Project>
                    {
                        Include = p => p.Expenses,
                        ThenIncludes = { x => (x as ProjectExpense)!.CurrencyType }
                    },
                    new IncludeSpecificationBase<Project>
                    {
                        Include = p => p.ClientLegalDocuments.Where(d => d.Status == GenericFlowStatusEnum.Pending || d.Status == GenericFlowStatusEnum.Approved),
                        ThenIncludes = { p => (p as ProjectClientLegalDocument)!.ClientPayments }
                    });

                // Every history record whose status is not Deleted is loaded without change
                // tracking and passed to all three exchange setters below.
                var results = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);

                // If no project matched, project is null and this call throws a
                // NullReferenceException. The catch block below wraps that exception like any
                // other.
                project!.SetClientDocAndPaymentsExchange(results!);
                // Expenses get the same history list as the client documents and payments.
                project!.SetExpensesExchange(results!);
                // The project-level exchange is set last, after its documents, payments and
                // expenses.
                project!.SetProjectExchange(results!);

                // The output port receives the project only after all three exchange setters have
                // run.
                request.OutputPort.Handle(project!);
            }
            catch (Exception ex)
            {
                // Only the caught exception's message is passed on, together with a fixed Spanish
                // text for the user.
                throw new BELROREN.Domain.Exceptions.GeneralException("Error al cosultar información del proyecto", ex.Message);
            }

        }
    }
}
