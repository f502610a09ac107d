/*
 * Builds the client-contract report of projects for the logged-in user and hands the list to the
 * request's output port. It first loads the user's main and extra profile short names and business
 * unit. It then fetches projects with their region, business unit and client legal documents, down
 * to payments and invoice masters. Certain profiles see every project, while others see only
 * projects they staff or that belong to their business unit. Canceled projects are then dropped
 * unless the user holds Admin or PMLeader.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;
using UseCases.ReportUseCases.Requests;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace UseCases.ReportUseCases.RequestHandlers
{
    public class ProjectClientContractReportInteractor : AsyncRequestHandler<ProjectClientContractReportInputPort>
    {
        /// <summary>
        /// Read-only repository used for both the user lookup and the project query.
        /// </summary>
        private readonly ITelnelorReadRepository _repository;
        public ProjectClientContractReportInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectClientContractReportInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Users with status Deleted are treated as not found. The projection loads only the
                // employee id, business unit, main profile and extra profile short names, which is
                // all the filters below read.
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
                // A null result covers both an unknown id and a user whose status is Deleted.
                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // The main profile comes first and extra profiles are appended, so one user can
                // hold several names. The checks below use Any and All, so duplicates change
                // nothing.
                var userProfiles = new List<string> { loggedUser.Employee.Profile.ShortName };
                userProfiles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));


                // Each entry repeats ClientLegalDocuments with one ThenIncludes chain, so every
                // related navigation is loaded. The last two entries walk from payments to
                // financial report section 1 or 2 and then to that section's invoice master.
                List<IncludeSpecificationBase<Project>> includes = new List<IncludeSpecificationBase<Project>>
                {
                    new IncludeSpecificationBase<Project>(p => p.Region),
                    new IncludeSpecificationBase<Project>(p => p.TelnelorBusinessUnit),

                    new IncludeSpecificationBase<Project> { Include = p => p.ClientLegalDocuments, ThenIncludes = { p => (p as ProjectClientLegalDocument).ClientBusiness } },
                    new IncludeSpecificationBase<Project> { Include = p => p.ClientLegalDocuments, ThenIncludes = { p => (p as ProjectClientLegalDocument).LegalDocumentType } },
                    new IncludeSpecificationBase<Project> { Include = p => p.ClientLegalDocuments, ThenIncludes = { p => (p as ProjectClientLegalDocument).DocumentLegalStatus } },
                    new IncludeSpecificationBase<Project> { Include = p => p.ClientLegalDocuments, ThenIncludes = { p => (p as ProjectClientLegalDocument).CurrencyType } },
                    new IncludeSpecificationBase<Project> { Include = p => p.ClientLegalDocuments, ThenIncludes = { p => (p as ProjectClientLegalDocument).Files } },

                    new IncludeSpecificationBase<Project>
                    {
                        Include = p => p.ClientLegalDocuments,
                        ThenIncludes =
                            {
                                p => (p as ProjectClientLegalDocument).ClientPayments,
                                p => (p as ProjectClientPayment).FinancialReportSection1,
                                p => (p as FinancialReportSection1).InvoiceMaster
                            }
                    },
                    new IncludeSpecificationBase<Project> { Include = p => p.ClientLegalDocuments, ThenIncludes = { p => (p as ProjectClientLegalDocument).ClientPayments, p => (p as ProjectClientPayment).FinancialReportSection2 , p => (p as FinancialReportSection2).InvoiceMaster }            },
    };

                List<Project> entities;
                // One matching profile is enough to load every project. This branch calls GetAll
                // rather than SearchNoTracking.
                if (userProfiles.Any(r => r == "Admin" || r == "Operational_Admin" || r == "NORVATEC_Admin_Manager" || r == "Contractual" || r == "Acc_Rec_Payable" || r == "NORVATEC_Financial_Controller" || r == "Consulting"))
                {
                    entities = await _repository.GetAll<Project>(includes.ToArray());
                }
                else
                {
                    // Null when the employee has no extension or no business unit. The
                    // business-unit alternative below then never matches.
                    var businessUnitId = loggedUser.Employee.EmployeeExtension?.BusinessUnitId;
                    // A staff entry counts if its ToDate is today or later, or if the project's
                    // estimated end date is already past. Example: an assignment that ended last
                    // month on a project ending next year fails the staff test. A project that
                    // ended last year passes it for any of its staff entries.
                    entities = await _repository.SearchNoTracking<Project>(p => (p.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId && (x.ToDate.Date >= DateTime.Today || p.EstimatedEndDate.Date < DateTime.Today))) || (businessUnitId != null && p.TelnelorBusinessUnitId == businessUnitId), includes.ToArray());
                }

                // This filter runs in memory after loading and applies to both branches. A
                // Contractual user without Admin or PMLeader still loses canceled projects.
                if (userProfiles.All(r => r != "Admin" && r != "PMLeader"))
                {
                    entities = entities.Where(p => p.EntityStatus != ProjectStatusEnum.Canceled).ToList();
                }

                // The output port receives the filtered list, which may be empty.
                request.OutputPort.Handle(entities);
            }
            catch (Exception ex)
            {
                // Every exception, including the invalid-user one thrown above, is rethrown as
                // this exception. Only the caught exception's message is passed along, not the
                // exception itself.
                throw new GeneralException("Error al consultar el reporte", ex.Message);
            }
        }
    }
}
