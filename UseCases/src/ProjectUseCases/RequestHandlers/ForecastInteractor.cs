/*
 * Gathers forecast data for the requested projects and hands it to the request's output port in
 * one response. It loads the signed-in user and narrows the active, non-Resta projects among
 * request.ProjectIds by that user's short name. It then reuses the resulting id query to fetch
 * client payments, invoices, per-invoice financial report sections, recognizances and their
 * cancellations. Most of these lists are filtered again in memory by the extra profiles found for
 * the user, and payments, recognizances and cancellation invoices are converted with one load of
 * the whole currency history. Each invoice's section 2 rows are also copied as section 1 rows into
 * three lists, and the copies in two of those lists are scaled by the invoice's markup.
 */
using BELROREN.Domain.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BELROREN.Domain.Constants;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ProjectUseCases.RequestHandlers
{
    /// <summary>
    /// Request handler with no return value; its result leaves only through request.OutputPort.
    /// </summary>
    public class ForecastInteractor : MediatR.AsyncRequestHandler<Requests.ForecastInputPort>
    {
        /// <summary>
        /// Every query in Handle goes through this repository.
        /// </summary>
        private readonly ITelnelorReadRepository _repository;
        public ForecastInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(Requests.ForecastInputPort request,
            CancellationToken cancellationToken)
        {
            // SingleAsync fails unless exactly one user has the requested id, so an unknown
            // LoggedUserId ends the request with an exception before anything else is read.
            var loggedUser = await _repository
                .Where<User>(p => p.Id == request.LoggedUserId)
                .SingleAsync(cancellationToken);

            // All later profile checks compare against this short name, although the conditions
            // below recompute it inline.
            var loggedUserShortName = loggedUser.GetEmployeeShortName();

            // Short names of the extra profiles whose employee's main profile short name is in
            // ForecastConstants.SpecialEmployees and also equals the user's own. The rows are
            // loaded first and projected in memory, and Distinct drops repeats. When the user's
            // short name is not in the special list the result is empty, and none of the in-memory
            // role filters further down apply.
            var employees = _repository
                    .Where<EmployeeExtraProfile>(p => ForecastConstants.SpecialEmployees.Contains(p.Employee.Profile.ShortName ?? string.Empty)
                                                      && p.Employee.Profile.ShortName == loggedUserShortName)
                    .Include(p => p.Profile)
                    .ToList()
                    .Select(e => e.Profile.ShortName)
                    .Distinct()
                    .ToList();

            // An empty ProjectIds yields no projects, and so every list in the response comes back
            // empty.
            var projectsQuery =
                _repository.Where<BELROREN.Domain.POCOEntities.Project.Project>(p => p.IsActive && p.ProjectType != BELROREN.Domain.Constants.Project.ProjectTypeOptions.Resta)
                    .Where(p => request.ProjectIds.Contains(p.Id));
            // For these four profiles, a project is kept only when its business unit admin's
            // profile short name equals the user's short name.
            if (loggedUser.GetEmployeeShortName() == "Admin" || loggedUser.GetEmployeeShortName() == "NORVATEC_Admin_Manager" || loggedUser.GetEmployeeShortName() == "NORVATEC_Financial_Controller" || loggedUser.GetEmployeeShortName() == "Consulting")
            {
                projectsQuery = projectsQuery.Where(p => p.TelnelorBusinessUnit.EmployeeAdmin.Employee.Profile.ShortName == loggedUser.GetEmployeeShortName());
            }

            if (loggedUser.GetEmployeeShortName() == "Operational_Admin")
            {
               projectsQuery = projectsQuery.Where(p => p.TelnelorBusinessUnit.EmployeeAdmin.Employee.Profile.ShortName == loggedUser.GetEmployeeShortName());
            }

            // Directors and subdirectors keep only projects whose business unit leader is their
            // own employee record. At most one of these three branches matches, since each
            // compares the same short name against different values.
            if (loggedUser.GetEmployeeShortName() == "SubDirector" || loggedUser.GetEmployeeShortName() == "Director")
            {
               projectsQuery = projectsQuery.Where(p => p.TelnelorBusinessUnit.EmployeeLeader.EmployeeId == loggedUser.EmployeeId);
            }


            // This id projection stays a query rather than a list. It is embedded in the payment,
            // invoice, recognizance and cancellation filters below, so the restrictions above
            // reach all of them.
            var projectIdsQuery = projectsQuery.Select(p => p.Id);
            
            // The includes load the navigations the in-memory role filters below read: business
            // unit admin and leader, subdirector and director. Both currency types are loaded as
            // well.
            var clientPayments = await _repository.Where<ProjectClientPayment>(p => projectIdsQuery.Contains(p.LegalDocument.ProjectId))
                 .Include(p => p.LegalDocument.Project.ProjectFormalizationCurrencyType)
                 .Include(p => p.LegalDocument.Project.ProjectCurrencyType)
                 .Include(p => p.LegalDocument.Project.TelnelorBusinessUnit.EmployeeAdmin.Employee.Profile)
                 .Include(p => p.LegalDocument.Project.TelnelorBusinessUnit.EmployeeLeader.Profile)
                 .Include(p => p.LegalDocument.Project.SubDirector.Profile)
                 .Include(p => p.LegalDocument.Project.Director.Profile)
                 .ToListAsync(cancellationToken);
            
            // Admin-type extra profiles keep only payments whose business unit admin is the user's
            // employee. If the extra profiles also contain SubDirector or Director, the next
            // filter runs on this already reduced list, so a payment must pass both filters.
            if (employees.Any(p => p == "Admin" || p == "NORVATEC_Admin_Manager" || p == "NORVATEC_Financial_Controller" || p == "Consulting")
                || employees.Any(p => p == "Operational_Admin"))
            {
                clientPayments = clientPayments.Where(p => p.LegalDocument.Project.TelnelorBusinessUnit.EmployeeAdminId == loggedUser.EmployeeId).ToList();
            }
            
            // A payment stays when the user is its project's subdirector, its director or its
            // business unit leader; any one match is enough.
            if (employees.Any(p => p == "SubDirector" || p == "Director"))
            {
                clientPayments = clientPayments.Where(p => p.LegalDocument.Project.SubDirector.EmployeeId == loggedUser.EmployeeId ||
                                                           p.LegalDocument.Project.Director.EmployeeId == loggedUser.EmployeeId||
                                                          p.LegalDocument.Project.TelnelorBusinessUnit.LeaderId == loggedUser.EmployeeId).ToList();
            }

            // The whole currency history is loaded once, without filtering, and shared by the
            // payment, recognizance and cancellation conversions.
            var currencyTypeHistory = (await _repository.Where<CurrencyTypeHistory>()
                .ToListAsync(cancellationToken));

            // Conversion runs after the role filters, so only the payments that were kept are
            // converted.
            clientPayments.ForEach(x => x.SetClientPaymentsExchange(currencyTypeHistory));

            // Invoices are restricted only by the project id query; the in-memory role filters are
            // not applied to them, and they are returned as loaded.
            var invoices = await _repository.Where<ClientInvoiceMaster>(i => projectIdsQuery.Contains(i.ProjectId))
                        .Include(p => p.PaymentTerm)
                        .Include(p => p.LegalDocument.Project.ProjectFormalizationCurrencyType)
                        .Include(p => p.LegalDocument.Project.ProjectCurrencyType)
                        .Include(p => p.LegalDocument.Project.TelnelorBusinessUnit.EmployeeAdmin.Employee.Profile)
                        .Include(p => p.LegalDocument.Project.TelnelorBusinessUnit.EmployeeLeader.Profile)
                        .Include(p => p.LegalDocument.Project.SubDirector.Profile)
                        .Include(p => p.LegalDocument.Project.Director.Profile)
                        .ToListAsync(cancellationToken);

            // reportSection1 collects the stored section 1 rows plus markup-scaled copies of the
            // section 2 rows; reportSection2 holds the stored section 2 rows.
            var reportSection1 = new List<FinancialReportSection1>();
            var reportSection2 = new List<FinancialReportSection2>();
            // The markup-scaled copies and the unscaled copies of section 2 rows are kept in
            // separate lists so that both views reach the response.
            var reportSection1FromReportSection2OnlyMarkup = new List<FinancialReportSection1>();
            var reportSection1FromReportSection2Only = new List<FinancialReportSection1>();

            // Two queries run for each invoice. Its section rows are fetched by invoice id and
            // then filtered in memory by the same role rules used for the payments.
            foreach (var invoice in invoices)
            {
                var invoiceReportSection1 = _repository.Where<FinancialReportSection1>(p => p.InvoiceMaster.Id == invoice.Id)
                    .Include(p => p.Project.ProjectFormalizationCurrencyType)
                    .Include(p => p.Project.ProjectCurrencyType)
                    .Include(p => p.Project.TelnelorBusinessUnit.EmployeeAdmin.Employee.Profile)
                    .Include(p => p.Project.TelnelorBusinessUnit.EmployeeLeader.Profile)
                    .Include(p => p.Project.SubDirector.Profile)
                    .Include(p => p.Project.Director.Profile)
                    .ToList();

                var invoiceReportSection2 = _repository.Where<FinancialReportSection2>(p => p.InvoiceMaster.Id == invoice.Id)
                    .Include(p => p.Project.ProjectFormalizationCurrencyType)
                    .Include(p => p.Project.ProjectCurrencyType)
                    .Include(p => p.Project.TelnelorBusinessUnit.EmployeeAdmin.Employee.Profile)
                    .Include(p => p.Project.TelnelorBusinessUnit.EmployeeLeader.Profile)
                    .Include(p => p.Project.SubDirector.Profile)
                    .Include(p => p.Project.Director.Profile)
                    .ToList();

                if (employees.Any(p => p == "Admin" || p == "NORVATEC_Admin_Manager" || p == "NORVATEC_Financial_Controller" || p == "Consulting")
                    || employees.Any(p => p == "Operational_Admin"))
                {
                    invoiceReportSection1 = invoiceReportSection1.Where(p => p.Project.TelnelorBusinessUnit.EmployeeAdminId == loggedUser.EmployeeId).ToList();
                    invoiceReportSection2 = invoiceReportSection2.Where(p => p.Project.TelnelorBusinessUnit.EmployeeAdminId == loggedUser.EmployeeId).ToList();
                }

                if (employees.Any(p => p == "SubDirector" || p == "Director"))
                {
                    invoiceReportSection1 = invoiceReportSection1.Where(p => p.Project.SubDirector.EmployeeId == loggedUser.EmployeeId ||
                                                               p.Project.Director.EmployeeId == loggedUser.EmployeeId||
                                                              p.Project.TelnelorBusinessUnit.LeaderId == loggedUser.EmployeeId).ToList();
                    invoiceReportSection2 = invoiceReportSection2.Where(p => p.Project.SubDirector.EmployeeId == loggedUser.EmployeeId ||
                                                               p.Project.Director.EmployeeId == loggedUser.EmployeeId||
                                                              p.Project.TelnelorBusinessUnit.LeaderId == loggedUser.EmployeeId).ToList();
                }

                // Rows are appended only after filtering, so every derived copy below comes from a
                // section 2 row that was kept.
                reportSection1.AddRange(invoiceReportSection1);
                reportSection2.AddRange(invoiceReportSection2);

                // Each section 2 row becomes a new section 1 row with the same project and
                // invoice, and its amount multiplied by the invoice's
                // FinancialReportSection3MarkupValue. For example, an amount of 1000 with a markup
                // of 1.2 adds 1200 here and in the markup-only list, and 1000 to the unscaled
                // list.
                reportSection1.AddRange(invoiceReportSection2.Select(p =>
                    new FinancialReportSection1()
                    {
                        Project = p.Project,
                        ProjectId = p.ProjectId,
                        Amount = p.Amount * invoice.FinancialReportSection3MarkupValue,
                        InvoiceMaster = p.InvoiceMaster
                    }));

                reportSection1FromReportSection2OnlyMarkup.AddRange(invoiceReportSection2.Select(p =>
                    new FinancialReportSection1()
                    {
                        Project = p.Project,
                        ProjectId = p.ProjectId,
                        Amount = p.Amount * invoice.FinancialReportSection3MarkupValue,
                        InvoiceMaster = p.InvoiceMaster
                    }));

                reportSection1FromReportSection2Only.AddRange(invoiceReportSection2.Select(p =>
                    new FinancialReportSection1()
                    {
                        Project = p.Project,
                        ProjectId = p.ProjectId,
                        Amount = p.Amount,
                        InvoiceMaster = p.InvoiceMaster
                    }));
            }

            // Recognizances for the selected projects are loaded with the same project navigation
            // chain used above.
            var recognizance = await _repository.Where<Recognizance>(p => projectIdsQuery.Contains(p.ProjectId))
                 .Include(p => p.Project.ProjectFormalizationCurrencyType)
                 .Include(p => p.Project.ProjectCurrencyType)
                 .Include(p => p.Project.TelnelorBusinessUnit.EmployeeAdmin.Employee.Profile)
                 .Include(p => p.Project.TelnelorBusinessUnit.EmployeeLeader.Profile)
                 .Include(p => p.Project.SubDirector.Profile)
                 .Include(p => p.Project.Director.Profile)
                .ToListAsync(cancellationToken);

            // Unlike the payments, recognizances are converted before the role filters, so rows
            // dropped below are converted too.
            recognizance.ForEach(x => x.SetExchange(currencyTypeHistory));

            if (employees.Any(p => p == "Admin" || p == "NORVATEC_Admin_Manager" || p == "NORVATEC_Financial_Controller" || p == "Consulting")
                || employees.Any(p => p == "Operational_Admin"))
            {
                recognizance = recognizance.Where(p => p.Project.TelnelorBusinessUnit.EmployeeAdminId == loggedUser.EmployeeId).ToList();
            }

            if (employees.Any(p => p == "SubDirector" || p == "Director"))
            {
                recognizance = recognizance.Where(p => p.Project.SubDirector.EmployeeId == loggedUser.EmployeeId ||
                                                           p.Project.Director.EmployeeId == loggedUser.EmployeeId||
                                                          p.Project.TelnelorBusinessUnit.LeaderId == loggedUser.EmployeeId).ToList();
            }

            // Cancellations are matched through their recognizance's project, and their client
            // invoice is loaded so it can be converted.
            var recognizanceCancellations = await _repository
                .Where<RecognizanceCancellation>(p => projectIdsQuery.Contains(p.Recognizance.ProjectId))
                .Include(p => p.Recognizance.Project.ProjectFormalizationCurrencyType)
                .Include(p => p.Recognizance.Project.ProjectCurrencyType)
                .Include(p => p.Recognizance.Project.TelnelorBusinessUnit.EmployeeAdmin.Employee.Profile)
                .Include(p => p.Recognizance.Project.TelnelorBusinessUnit.EmployeeLeader.Profile)
                .Include(p => p.Recognizance.Project.SubDirector.Profile)
                .Include(p => p.Recognizance.Project.Director.Profile)
                .Include(p => p.ClientInvoice)
                .ToListAsync(cancellationToken);

            // The exchange is applied to each cancellation's client invoice, not to the
            // cancellation itself.
            recognizanceCancellations.ForEach(x => x.ClientInvoice.SetExchange(currencyTypeHistory));

            if (employees.Any(p => p == "Admin" || p == "NORVATEC_Admin_Manager" || p == "NORVATEC_Financial_Controller" || p == "Consulting")
                || employees.Any(p => p == "Operational_Admin"))
            {
                recognizanceCancellations = recognizanceCancellations.Where(p => p.Recognizance.Project.TelnelorBusinessUnit.EmployeeAdminId == loggedUser.EmployeeId).ToList();
            }

            if (employees.Any(p => p == "SubDirector" || p == "Director"))
            {
                recognizanceCancellations = recognizanceCancellations.Where(p => p.Recognizance.Project.SubDirector.EmployeeId == loggedUser.EmployeeId ||
                                                           p.Recognizance.Project.Director.EmployeeId == loggedUser.EmployeeId||
                                                          p.Recognizance.Project.TelnelorBusinessUnit.LeaderId == loggedUser.EmployeeId).ToList();
            }

            // All lists go out in one response, and the output port is called once, after every
            // query has completed.
            request.OutputPort.Handle(new Responses.ForecastResponse()
            {
                ClientPaymentManuals = clientPayments,
                ClientInvoiceFinancialReports1 = reportSection1,
                ClientInvoiceFinancialReports2 = reportSection2,
                Invoices = invoices,
                ClientInvoiceFinancialReports1OnlyMarkup = reportSection1FromReportSection2OnlyMarkup,
                ClientInvoiceFinancialReports1OnlyReportSection2 = reportSection1FromReportSection2Only,
                Recognizance = recognizance,
                RecognizanceCancellations = recognizanceCancellations
            },true);
        }
    }
}
