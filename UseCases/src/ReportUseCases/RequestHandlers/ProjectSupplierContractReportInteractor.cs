/*
 * Builds the supplier contract report. It loads the acting user's employee data and profile short
 * names, then the projects with their suppliers and each supplier's legal documents. It narrows
 * the projects by the user's access and drops cancelled ones for most profiles. It then sets
 * exchange rates on the documents and payments from the non-deleted rate history and hands the
 * list to the output port. The checks depend only on profile short names and the employee's
 * business unit. Every failure, including the invalid-user case, is rethrown as a GeneralException
 * with the general report message and the original message as its second argument.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;
using UseCases.ReportUseCases.Requests;

namespace UseCases.ReportUseCases.RequestHandlers
{
    /// <summary>
    /// Single-step read handler; the only state it keeps between calls is the repository.
    /// </summary>
    public class ProjectSupplierContractReportInteractor : AsyncRequestHandler<ProjectSupplierContractReportInputPort>
    {
        /// <summary>
        /// Read-side repository used for the user, the projects and the currency rate history.
        /// </summary>
        private readonly ITelnelorReadRepository _repository;
        public ProjectSupplierContractReportInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// The order is fixed: user and profiles first, then projects, then the cancelled filter,
        /// then exchange rates, then the output.
        /// </summary>
        protected override async Task Handle(ProjectSupplierContractReportInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Loads only what the filters below read: employee id, business unit and the
                // short names of the main and extra profiles.
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                            x => new User
                            {
                                EmployeeId = x.EmployeeId,
                                Employee = new Employee
                                {
                                    EmployeeExtension = x.Employee.EmployeeExtension == null ? null : new EmployeeExtension
                                    {
                                        BusinessUnitId = x.Employee.EmployeeExtension.BusinessUnitId
                                    },
                                    Profile = new Profile
                                    {
                                        ShortName = x.Employee.Profile.ShortName
                                    },
                                    ExtraProfiles = x.Employee.ExtraProfiles.Select(p => new EmployeeExtraProfile
                                    {
                                        Profile = new Profile
                                        {
                                            ShortName = p.Profile.ShortName
                                        }
                                    }).ToList()
                                }
                            });
                // A missing user, or one whose status is Deleted, stops the report. The catch
                // below rewraps this throw, so callers see the report error with this text as its
                // detail.
                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // The main profile comes first, then every extra profile. Duplicates do no harm,
                // because the checks below use only Any and All. For example, a main "Contractual"
                // plus an extra "PMLeader" sees every project and keeps the cancelled ones.
                var userProfiles = new List<string> { loggedUser.Employee.Profile.ShortName };
                userProfiles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // One ThenInclude chain per entry: the presenter reads the supplier, and each legal
                // document's status, type, currency, delivery type, files and payments (the
                // payments and currency feed the Usd and Mxn subtotals).
                List<IncludeSpecificationBase<Project>> includes = new List<IncludeSpecificationBase<Project>>
                {
                    new IncludeSpecificationBase<Project>(p => p.Region),
                    new IncludeSpecificationBase<Project>(p => p.TelnelorBusinessUnit),

                    new IncludeSpecificationBase<Project> { Include = p => p.Suppliers, ThenIncludes = { s => (s as ProjectSupplier).Supplier } },
                    new IncludeSpecificationBase<Project> { Include = p => p.Suppliers, ThenIncludes = { s => (s as ProjectSupplier).LegalDocuments, d => (d as ProjectSupplierLegalDocument).LegalDocumentStatus } },
                    new IncludeSpecificationBase<Project> { Include = p => p.Suppliers, ThenIncludes = { s => (s as ProjectSupplier).LegalDocuments, d => (d as ProjectSupplierLegalDocument).LegalDocumentType } },
                    new IncludeSpecificationBase<Project> { Include = p => p.Suppliers, ThenIncludes = { s => (s as ProjectSupplier).LegalDocuments, d => (d as ProjectSupplierLegalDocument).CurrencyType } },
                    new IncludeSpecificationBase<Project> { Include = p => p.Suppliers, ThenIncludes = { s => (s as ProjectSupplier).LegalDocuments, d => (d as ProjectSupplierLegalDocument).DeliveryType } },
                    new IncludeSpecificationBase<Project> { Include = p => p.Suppliers, ThenIncludes = { s => (s as ProjectSupplier).LegalDocuments, d => (d as ProjectSupplierLegalDocument).Files } },
                    new IncludeSpecificationBase<Project> { Include = p => p.Suppliers, ThenIncludes = { s => (s as ProjectSupplier).LegalDocuments, d => (d as ProjectSupplierLegalDocument).SupplierPayments } },
                };

                // Filled by one of the two branches below, each using the same include list.
                List<Project> entities;
                // Same access rule as the client contract report: these profiles see every
                // project; anyone else sees the projects they staff or of their business unit.
                if (userProfiles.Any(r => r == "Admin" || r == "Operational_Admin" || r == "NORVATEC_Admin_Manager" || r == "Contractual" || r == "Acc_Rec_Payable" || r == "NORVATEC_Financial_Controller" || r == "Consulting"))
                {
                    // No status filter is applied here, so cancelled projects are removed only by
                    // the later step.
                    entities = await _repository.GetAll<Project>(includes.ToArray());
                }
                else
                {
                    // Null when the employee has no extension record, which switches off the
                    // business-unit part of the filter below.
                    var businessUnitId = loggedUser.Employee.EmployeeExtension?.BusinessUnitId;
                    // A staff entry counts when its ToDate is today or later, or when the
                    // project's EstimatedEndDate is already past. For example, a project that
                    // ended last month stays visible to someone whose ToDate was also last month.
                    // Only the date parts are compared.
                    entities = await _repository.SearchNoTracking<Project>(p => (p.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId && (x.ToDate.Date >= DateTime.Today || p.EstimatedEndDate.Date < DateTime.Today))) || (businessUnitId != null && p.TelnelorBusinessUnitId == businessUnitId), includes.ToArray());
                }

                // Only Admin and PMLeader keep cancelled projects.
                if (userProfiles.All(r => r != "Admin" && r != "PMLeader"))
                {
                    // This runs in memory after the query. For example, a user whose only profile
                    // is "Contractual" sees every project except the cancelled ones.
                    entities = entities.Where(p => p.EntityStatus != ProjectStatusEnum.Canceled).ToList();
                }

                // Documents and payments get their exchange rates before the presenter reads the
                // Usd and Mxn subtotals.
                var currencyTypeHistory = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);
                // The rate history is loaded once and shared by every project. This step must run
                // before the output port receives the list, or the presenter reads subtotals
                // without rates.
                entities.ForEach(x => x.SetSupplierDocAndPaymentsExchange(currencyTypeHistory));

                // The filtered, rate-adjusted list goes to the presenter as it is, even when
                // empty.
                request.OutputPort.Handle(entities);
            }
            catch (Exception ex)
            {
                // Failures from the repository, the rate step and the presenter all surface here
                // with the original message as detail.
                throw new GeneralException("Error al consultar el reporte", ex.Message);
            }
        }
    }
}
