/*
 * Builds a yearly forecast for the requesting user from five sources: planned client payments not
 * yet invoiced, issued client invoices, cancelled invoices, recognitions and recognition
 * cancellations. Each source is loaded for request.Year together with the project's region, type,
 * business unit and staff. The handler first loads the logged-in user and collects the short names
 * of their main and extra profiles. These roles decide, for every list, whether the user sees
 * everything, only projects with staff from the three unit types, only projects where they are on
 * the staff list, or nothing. One currency history list is loaded once and shared by every
 * exchange conversion. The five lists reach the request's output port in one dictionary, and any
 * failure is rethrown as a GeneralException.
 */
using MediatR;
using UseCases.ProjectUseCases.Requests;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;

namespace UseCases.ProjectUseCases.RequestHandlers
{
    public partial class ForecastInteractor : AsyncRequestHandler<ForecastInputPort>
    {
        /// <summary>
        /// Read repository used for every query in Handle; the handler writes nothing back through
        /// it.
        /// </summary>
        private readonly ITelnelorReadRepository _repository;
        /// <summary>
        /// The repository is supplied from outside, and every query in Handle depends on it.
        /// </summary>
        public ForecastInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Runs the queries in a fixed order, because each later step needs something from an
        /// earlier one. The user must be loaded first, since its profiles feed both the role list
        /// and the staff include choice. The currency history must be loaded before any SetExchange
        /// call. Nothing is returned: the result goes through request.OutputPort.
        /// </summary>
        protected override async Task Handle(ForecastInputPort request, CancellationToken cancellationToken)
        {
            // Every exception raised inside this block is caught at the end and rethrown as a
            // GeneralException. This includes the invalid-user exception thrown below.
            try
            {
                // Users in status Deleted are treated as absent. Employee, its main Profile and
                // each extra profile's Profile are eager-loaded, because the role list and the
                // Consulting checks read them without further queries.
                User loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>[]
                    {
                        new IncludeSpecificationBase<User> {Include = p => p.Employee,
                            ThenIncludes = {e => (e as Employee).Profile }},
                        new IncludeSpecificationBase<User> {Include = p => p.Employee,
                            ThenIncludes = {e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile }
                        }
                    });
                // A missing or deleted user stops the whole forecast before any financial data is
                // read.
                if (loggedUser == null) throw new GeneralException("El usuario autenticado no es válido");

                // The role list holds the main profile's short name first and then each extra
                // profile's short name. Every later check uses Any or All over this list, so a
                // duplicate name changes nothing.
                List<string> roles = new List<string>() { loggedUser.Employee.Profile.ShortName };
                roles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // Each planned payment brings its legal document, the document's currency type and
                // the project with its region, type and business unit. The staff include is added
                // just below.
                var paymentIncludes = new List<IncludeSpecificationBase<ProjectClientPayment>>
                    {
                        new IncludeSpecificationBase<ProjectClientPayment> {Include = p => p.LegalDocument,
                            ThenIncludes = {p => (p as ProjectClientLegalDocument).Project, p => (p as Project).Region }},
                        new IncludeSpecificationBase<ProjectClientPayment> {Include = p => p.LegalDocument,
                            ThenIncludes = {p => (p as ProjectClientLegalDocument).Project, p => (p as Project).ProjectType }},
                        new IncludeSpecificationBase<ProjectClientPayment> {Include = p => p.LegalDocument,
                            ThenIncludes = {p => (p as ProjectClientLegalDocument).Project, p => (p as Project).TelnelorBusinessUnit }},
                        new IncludeSpecificationBase<ProjectClientPayment> {Include = p => p.LegalDocument,
                            ThenIncludes = {p => (p as ProjectClientLegalDocument).CurrencyType }}
                    };
                // The staff include depends only on the main profile, not on extra profiles. For
                // any main profile other than "Consulting", the full StaffList with each Employee
                // is loaded.
                if (loggedUser.Employee.Profile.ShortName != "Consulting")
                {
                    paymentIncludes.Add(new IncludeSpecificationBase<ProjectClientPayment> {Include = p => p.LegalDocument,
                        ThenIncludes = {p => (p as ProjectClientLegalDocument).Project, p => (p as Project).StaffList, p => (p as ProjectStaff).Employee }});
                }
                else
                {
                    // For a "Consulting" main profile, StaffList is loaded through a filtered
                    // include. Only staff whose employee extension unit is Terreno, Consulting or
                    // Inmuebles are kept, and the role filters below see only those staff.
                    paymentIncludes.Add(new IncludeSpecificationBase<ProjectClientPayment> {Include = p => p.LegalDocument,
                        ThenIncludes = {p => (p as ProjectClientLegalDocument).Project,
                            p => (p as Project).StaffList.Where(x => x.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Terreno
                                || x.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Consulting
                                || x.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Inmuebles),
                            p => (p as ProjectStaff).Employee }});
                }
                // Only planned payments that are not yet invoiced are kept. The invoice XML must
                // be null on both the section 1 and the section 2 invoice, so a payment drops out
                // of the plan once either section is billed. The legal document must also be in
                // status Approved and not refundable.
                List<ProjectClientPayment> planningList = await _repository.Search<ProjectClientPayment>(p => p.Year == request.Year && p.LegalDocument.Status == GenericFlowStatusEnum.Approved && p.Status != PaymentStatusEnum.Canceled
                    && p.LegalDocument.IsRefundable == false
                    && p.FinancialReportSection1.InvoiceMaster.InvoiceXml == null
                    && p.FinancialReportSection2.InvoiceMaster.InvoiceXml == null, paymentIncludes.ToArray());
                // Holding any of the four full-access roles, "Consulting" among them, keeps the
                // whole list. Only users holding none of them reach the narrower filters here.
                if (roles.All(p => !(p == "Admin" || p == "NORVATEC_Admin_Manager" || p == "NORVATEC_Financial_Controller"
                    || p == "Consulting")))
                {
                    // Operational_Admin takes precedence over SubDirector or Director when a user
                    // holds both.
                    if (roles.Any(p => p == "Operational_Admin"))
                    {
                        // A payment stays when its project has at least one staff member in
                        // Terreno, Consulting or Inmuebles. Example: a project staffed by one
                        // Terreno and one other-unit employee stays, while a project with only
                        // other-unit staff is dropped.
                        planningList = planningList
                            .Where(x => x.LegalDocument.Project.StaffList.Any(y => y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Terreno
                                || y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Consulting
                                || y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Inmuebles)).ToList();
                    }
                    else if (roles.Any(p => p == "SubDirector" || p == "Director"))
                    {
                        // A payment stays only when the project's staff list has an entry whose
                        // Employee.Id equals the logged-in user's Id.
                        planningList = planningList
                            .Where(x => x.LegalDocument.Project.StaffList.Any(y => y.Employee.Id == loggedUser.Id)).ToList();
                    }
                    else
                    {
                        // Users with none of the listed roles get an empty planned-payment list,
                        // while the rest of the forecast is still built.
                        planningList = new List<ProjectClientPayment>();
                    }
                }

                // Loaded once without tracking and excluding deleted rows. Every SetExchange call
                // below reuses this same list for payments, invoices, cancelled invoices,
                // recognitions and cancellation invoices.
                List<CurrencyTypeHistory> currencyTypeHistory = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);
                // Conversion runs after the role filter, so only payments the user can see are
                // converted.
                planningList.ForEach(payment =>
                {
                    payment.SetClientPaymentsExchange(currencyTypeHistory);
                });

                // Issued invoices bring their currency type and, for both Section1 and Section2
                // rows, the project with region, type and business unit. AddStaffIncludes then
                // adds the staff includes.
                var invoiceIncludes = new List<IncludeSpecificationBase<ClientInvoiceMaster>>
                    {
                        new IncludeSpecificationBase<ClientInvoiceMaster>(x => x.CurrencyType),
                        new IncludeSpecificationBase<ClientInvoiceMaster> {Include = p => p.Section1,
                            ThenIncludes = {p => (p as FinancialReportSection1).Project, p => (p as Project).Region }},
                        new IncludeSpecificationBase<ClientInvoiceMaster> {Include = p => p.Section1,
                            ThenIncludes = {p => (p as FinancialReportSection1).Project, p => (p as Project).ProjectType }},
                        new IncludeSpecificationBase<ClientInvoiceMaster> {Include = p => p.Section1,
                            ThenIncludes = {p => (p as FinancialReportSection1).Project, p => (p as Project).TelnelorBusinessUnit }},
                        new IncludeSpecificationBase<ClientInvoiceMaster> {Include = p => p.Section2,
                            ThenIncludes = {p => (p as FinancialReportSection2).Project, p => (p as Project).Region }},
                        new IncludeSpecificationBase<ClientInvoiceMaster> {Include = p => p.Section2,
                            ThenIncludes = {p => (p as FinancialReportSection2).Project, p => (p as Project).ProjectType }},
                        new IncludeSpecificationBase<ClientInvoiceMaster> {Include = p => p.Section2,
                            ThenIncludes = {p => (p as FinancialReportSection2).Project, p => (p as Project).TelnelorBusinessUnit }}
                    };
                // Adds the staff includes under the same main-profile "Consulting" rule used for
                // payments.
                AddStaffIncludes(invoiceIncludes, loggedUser);
                // An invoice belongs to the year given by the first four characters of its Period.
                // It counts only once its InvoiceXml is present, the opposite of the
                // planned-payment filter. Example: with request.Year 2024, a period starting
                // "2024" with stored XML is included.
                var invoiceList = await _repository.Search<ClientInvoiceMaster>(p =>
                    Convert.ToInt32(p.Period.Substring(0, 4)) == request.Year
                    && !string.IsNullOrWhiteSpace(p.InvoiceXml), invoiceIncludes.ToArray());
                // Section1 and Section2 rows are gathered into this one list of
                // FinancialReportSection1, so consumers read a single row type.
                List<FinancialReportSection1> invoiceDetailList = new List<FinancialReportSection1>();
                // Each invoice is converted before its rows are copied, so the copied Section1
                // rows come from an already converted invoice.
                foreach (var invoice in invoiceList)
                {
                    invoice.SetExchange(currencyTypeHistory);
                    // The role chain here has no final else. A user with none of the roles adds no
                    // rows, which leaves the list empty, matching the empty planned-payment list.
                    if (roles.Any(p => p == "Admin" || p == "NORVATEC_Admin_Manager" || p == "NORVATEC_Financial_Controller"
                        || p == "Consulting"))
                    {
                        // Full-access users get every Section1 row as is.
                        if (invoice.Section1.Any()) invoiceDetailList.AddRange(invoice.Section1);
                        // Each Section2 row becomes a new Section1 object whose Amount is
                        // multiplied by the invoice's FinancialReportSection3MarkupValue. Example:
                        // a Section2 amount of 1000 on an invoice with markup 1.2 is listed as
                        // 1200.
                        if (invoice.Section2.Any())
                            invoiceDetailList.AddRange(invoice.Section2.Select(p => new FinancialReportSection1() { Project = p.Project, ProjectId = p.ProjectId, Amount = p.Amount * invoice.FinancialReportSection3MarkupValue, InvoiceMaster = p.InvoiceMaster }));
                    }
                    else if (roles.Any(p => p == "Operational_Admin"))
                    {
                        // Operational_Admin keeps only rows whose project has staff in Terreno,
                        // Consulting or Inmuebles. The same unit test is applied to Section1 rows
                        // and Section2 rows.
                        if (invoice.Section1.Any()) invoiceDetailList.AddRange(invoice.Section1.Where(x => x.Project.StaffList.Any(y => y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Terreno
                            || y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Consulting
                            || y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Inmuebles)));
                        // Section2 rows are filtered first and then projected with the markup, so
                        // a dropped row never gets a copy.
                        if (invoice.Section2.Any()) invoiceDetailList.AddRange(invoice.Section2.Where(x => x.Project.StaffList.Any(y => y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Terreno
                            || y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Consulting
                            || y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Inmuebles))
                            .Select(p => new FinancialReportSection1() { Project = p.Project, ProjectId = p.ProjectId, Amount = p.Amount * invoice.FinancialReportSection3MarkupValue, InvoiceMaster = p.InvoiceMaster }));
                    }
                    else if(roles.Any(p => p == "SubDirector" || p == "Director"))
                    {
                        // Directors and SubDirectors keep only rows from projects whose staff list
                        // holds an entry with Employee.Id equal to the user's Id. Matching
                        // Section2 rows are then scaled by the markup.
                        if (invoice.Section1.Any()) invoiceDetailList.AddRange(invoice.Section1.Where(x => x.Project.StaffList.Any(y => y.Employee.Id == loggedUser.Id)));
                        if (invoice.Section2.Any()) invoiceDetailList.AddRange(invoice.Section2.Where(x => x.Project.StaffList.Any(y => y.Employee.Id == loggedUser.Id))
                            .Select(p => new FinancialReportSection1() { Project = p.Project, ProjectId = p.ProjectId, Amount = p.Amount * invoice.FinancialReportSection3MarkupValue, InvoiceMaster = p.InvoiceMaster }));
                    }
                }

                // Same section and project includes as for issued invoices, plus CanceledInfo,
                // which the query filter and the date step below read.
                var canceledInvoiceIncludes = new List<IncludeSpecificationBase<ClientInvoiceMaster>>
                    {
                        new IncludeSpecificationBase<ClientInvoiceMaster> {Include = p => p.Section1,
                            ThenIncludes = {p => (p as FinancialReportSection1).Project, p => (p as Project).Region }},
                        new IncludeSpecificationBase<ClientInvoiceMaster> {Include = p => p.Section1,
                            ThenIncludes = {p => (p as FinancialReportSection1).Project, p => (p as Project).ProjectType }},
                        new IncludeSpecificationBase<ClientInvoiceMaster> {Include = p => p.Section1,
                            ThenIncludes = {p => (p as FinancialReportSection1).Project, p => (p as Project).TelnelorBusinessUnit }},
                        new IncludeSpecificationBase<ClientInvoiceMaster> {Include = p => p.Section2,
                            ThenIncludes = {p => (p as FinancialReportSection2).Project, p => (p as Project).Region }},
                        new IncludeSpecificationBase<ClientInvoiceMaster> {Include = p => p.Section2,
                            ThenIncludes = {p => (p as FinancialReportSection2).Project, p => (p as Project).ProjectType }},
                        new IncludeSpecificationBase<ClientInvoiceMaster> {Include = p => p.Section2,
                            ThenIncludes = {p => (p as FinancialReportSection2).Project, p => (p as Project).TelnelorBusinessUnit }},
                        new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.CanceledInfo),
                        new IncludeSpecificationBase<ClientInvoiceMaster>(x => x.CurrencyType)
                    };
                // Adds the staff includes under the same main-profile "Consulting" rule used for
                // issued invoices.
                AddStaffIncludes(canceledInvoiceIncludes, loggedUser);
                // Cancelled invoices are those in status Canceled or CancelRequested. They count toward the year of
                // their cancellation date, or, when that date is missing, toward the year of their
                // set-requested date.
                var canceledInvoiceList = await _repository.Search<ClientInvoiceMaster>(p =>
                (p.Status == InvoiceStatusEnum.Canceled || p.Status == InvoiceStatusEnum.CancelRequested)
                && (
                    (p.CanceledInfo.CanceledDate != null
                    && p.CanceledInfo.CanceledDate.Value.Year == request.Year)
                    || (p.CanceledInfo.CanceledDate == null
                    && p.CanceledInfo.SetRequestedDate != null
                    && p.CanceledInfo.SetRequestedDate.Value.Year == request.Year)
                ), canceledInvoiceIncludes.ToArray());
                // Filled the same way as the issued-invoice detail list: Section2 rows are
                // converted to Section1 rows with the markup, and users without a listed role get
                // no rows.
                List<FinancialReportSection1> canceledInvoiceDetailList = new List<FinancialReportSection1>();
                // Each cancelled invoice is converted before its rows are copied.
                foreach (var canceledInvoice in canceledInvoiceList)
                {
                    canceledInvoice.SetExchange(currencyTypeHistory);
                    // cancelDate starts from CanceledDate, or the default DateTime when
                    // CanceledDate is null.
                    var cancelDate = canceledInvoice.CanceledInfo.CanceledDate.GetValueOrDefault();
                    // When CanceledDate is missing, CanceledInfo.RequestedDate is written into
                    // CanceledDate on the loaded invoice. Consumers of the result then always find
                    // a cancellation date.
                    if (canceledInvoice.CanceledInfo.CanceledDate == null)
                    {
                        cancelDate = canceledInvoice.CanceledInfo.RequestedDate;
                        canceledInvoice.CanceledInfo.CanceledDate = cancelDate;
                    }
                    // Same role precedence as for issued invoices: full access, then
                    // Operational_Admin, then SubDirector or Director, otherwise nothing.
                    if (roles.Any(p => p == "Admin" || p == "NORVATEC_Admin_Manager" || p == "NORVATEC_Financial_Controller"
                        || p == "Consulting"))
                    {
                        // Full-access users get every Section1 row of the cancelled invoice
                        // unchanged.
                        if (canceledInvoice.Section1.Any()) canceledInvoiceDetailList.AddRange(canceledInvoice.Section1);
                        if (canceledInvoice.Section2.Any())
                            canceledInvoiceDetailList.AddRange(canceledInvoice.Section2.Select(p => new FinancialReportSection1() { Project = p.Project, ProjectId = p.ProjectId, Amount = p.Amount * canceledInvoice.FinancialReportSection3MarkupValue, InvoiceMaster = p.InvoiceMaster }));
                    }
                    else if (roles.Any(p => p == "Operational_Admin"))
                    {
                        // Operational_Admin keeps only rows whose project has staff in one of the
                        // three units.
                        if (canceledInvoice.Section1.Any()) canceledInvoiceDetailList.AddRange(canceledInvoice.Section1.Where(x => x.Project.StaffList.Any(y => y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Terreno
                            || y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Consulting
                            || y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Inmuebles)));
                        // Filtered Section2 rows are scaled by this cancelled invoice's own
                        // FinancialReportSection3MarkupValue, not by another invoice's.
                        if (canceledInvoice.Section2.Any()) canceledInvoiceDetailList.AddRange(canceledInvoice.Section2.Where(x => x.Project.StaffList.Any(y => y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Terreno
                            || y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Consulting
                            || y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Inmuebles))
                            .Select(p => new FinancialReportSection1(){ Project = p.Project, ProjectId = p.ProjectId, Amount = p.Amount * canceledInvoice.FinancialReportSection3MarkupValue, InvoiceMaster = p.InvoiceMaster }));
                    }
                    else if(roles.Any(p => p == "SubDirector" || p == "Director"))
                    {
                        // Directors and SubDirectors keep only rows from projects that list them
                        // as staff by Employee.Id. Matching Section2 rows are scaled by the
                        // markup.
                        if (canceledInvoice.Section1.Any()) canceledInvoiceDetailList.AddRange(canceledInvoice.Section1.Where(x => x.Project.StaffList.Any(y => y.Employee.Id == loggedUser.Id)));
                        if (canceledInvoice.Section2.Any()) canceledInvoiceDetailList.AddRange(canceledInvoice.Section2.Where(x => x.Project.StaffList.Any(y => y.Employee.Id == loggedUser.Id))
                            .Select(p => new FinancialReportSection1() { Project = p.Project, ProjectId = p.ProjectId, Amount = p.Amount * canceledInvoice.FinancialReportSection3MarkupValue, InvoiceMaster = p.InvoiceMaster }));
                    }
                }

                // Recognitions bring the project with region, type and business unit, their
                // cancellations with each cancellation's client invoice, and their currency type.
                var recognizanceIncludes = new List<IncludeSpecificationBase<Recognizance>>
                    {
                        new IncludeSpecificationBase<Recognizance> {Include = p => p.Project,
                            ThenIncludes = {p => (p as Project).Region }},
                        new IncludeSpecificationBase<Recognizance> {Include = p => p.Project,
                            ThenIncludes = {p => (p as Project).ProjectType }},
                        new IncludeSpecificationBase<Recognizance> {Include = p => p.Project,
                            ThenIncludes = {p => (p as Project).TelnelorBusinessUnit }},
                        new IncludeSpecificationBase<Recognizance> {Include = p => p.Cancellations,
                            ThenIncludes = {p => (p as RecognizanceCancellation).ClientInvoice }},
                        new IncludeSpecificationBase<Recognizance>(x => x.CurrencyType)
                    };
                // Staff include for recognitions, using the same main-profile "Consulting" split
                // as for payments and invoices.
                if (loggedUser.Employee.Profile.ShortName != "Consulting")
                {
                    recognizanceIncludes.Add(new IncludeSpecificationBase<Recognizance> {Include = p => p.Project,
                        ThenIncludes = {p => (p as Project).StaffList, p => (p as ProjectStaff).Employee }});
                }
                else
                {
                    // Filtered staff include for a "Consulting" main profile, keeping only
                    // Terreno, Consulting or Inmuebles staff.
                    recognizanceIncludes.Add(new IncludeSpecificationBase<Recognizance> {Include = p => p.Project,
                        ThenIncludes = {
                            p => (p as Project).StaffList.Where(x => x.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Terreno
                                || x.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Consulting
                                || x.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Inmuebles),
                            p => (p as ProjectStaff).Employee }});
                }
                // Recognitions are matched by the year prefix of their period and must be in
                // status Approved or Canceled.
                var recognizanceList = await _repository.Search<Recognizance>(p =>
                    Convert.ToInt32(p.Period.Substring(0, 4)) == request.Year
                    && (p.Status == RecognizanceStatusEnum.Approved || p.Status == RecognizanceStatusEnum.Canceled), recognizanceIncludes.ToArray());
                // Every recognition loaded for the year is converted here, before any role filter
                // is applied.
                recognizanceList.ForEach(r =>
                {
                    r.SetExchange(currencyTypeHistory);
                });
                // Starts empty, so a user with none of the listed roles receives no recognitions.
                List<Recognizance> recognizanceDetailList = new List<Recognizance>();
                if (roles.Any(p => p == "Admin" || p == "NORVATEC_Admin_Manager" || p == "NORVATEC_Financial_Controller"
                    || p == "Consulting"))
                {
                    // Full-access users receive the loaded list itself, not a filtered copy.
                    recognizanceDetailList = recognizanceList;
                }
                else if (roles.Any(p => p == "Operational_Admin"))
                {
                    // A recognition stays when its project has at least one staff member in the
                    // three units.
                    recognizanceDetailList = recognizanceList
                        .Where(x => x.Project.StaffList.Any(y => y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Terreno
                            || y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Consulting
                            || y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Inmuebles)).ToList();
                }
                else if (roles.Any(p => p == "SubDirector" || p == "Director"))
                {
                    // A recognition stays only when its project lists a staff entry whose
                    // Employee.Id equals the user's Id.
                    recognizanceDetailList = recognizanceList
                        .Where(x => x.Project.StaffList.Any(y => y.Employee.Id == loggedUser.Id)).ToList();
                }

                // Cancellations bring their client invoice with its currency type, and the
                // recognition's project with region, type and business unit. The staff include
                // follows below.
                var recognizanceCancellationIncludes = new List<IncludeSpecificationBase<RecognizanceCancellation>> {
                        new IncludeSpecificationBase<RecognizanceCancellation> {Include = p => p.ClientInvoice,
                            ThenIncludes = {p => (p as ClientInvoiceMaster).CurrencyType }},
                        new IncludeSpecificationBase<RecognizanceCancellation> {Include = p => p.Recognizance,
                            ThenIncludes = {p => (p as Recognizance).Project, p => (p as Project).Region }},
                        new IncludeSpecificationBase<RecognizanceCancellation> {Include = p => p.Recognizance,
                            ThenIncludes = {p => (p as Recognizance).Project, p => (p as Project).ProjectType }},
                        new IncludeSpecificationBase<RecognizanceCancellation> {Include = p => p.Recognizance,
                            ThenIncludes = {p => (p as Recognizance).Project, p => (p as Project).TelnelorBusinessUnit }}
                    };
                // Here the staff list hangs under Recognizance.Project, because the role filters
                // below reach the project through the recognition.
                if (loggedUser.Employee.Profile.ShortName != "Consulting")
                {
                    recognizanceCancellationIncludes.Add(new IncludeSpecificationBase<RecognizanceCancellation> {Include = p => p.Recognizance,
                        ThenIncludes = {p => (p as Recognizance).Project, p => (p as Project).StaffList, p => (p as ProjectStaff).Employee }});
                }
                else
                {
                    // For a "Consulting" main profile, only staff from the three units are loaded
                    // under the recognition's project.
                    recognizanceCancellationIncludes.Add(new IncludeSpecificationBase<RecognizanceCancellation> {Include = p => p.Recognizance,
                        ThenIncludes = {p => (p as Recognizance).Project,
                            p => (p as Project).StaffList.Where(x => x.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Terreno
                                || x.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Consulting
                                || x.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Inmuebles),
                            p => (p as ProjectStaff).Employee }});
                }
                // A recognition cancellation is placed in the year of the period of its client
                // invoice, not the year of the recognition. Only Approved cancellations are
                // included.
                var recognizanceCancellationList = await _repository.Search<RecognizanceCancellation>(p => Convert.ToInt32(p.ClientInvoice.Period.Substring(0, 4)) == request.Year
                    && p.Status == GenericFlowStatusEnum.Approved, recognizanceCancellationIncludes.ToArray());
                // Conversion is applied to each cancellation's ClientInvoice, not to the
                // cancellation or its recognition. ClientInvoice is assumed loaded, since the
                // query filter already reads its Period.
                recognizanceCancellationList.ForEach(c =>
                {
                    c.ClientInvoice.SetExchange(currencyTypeHistory);
                });
                // Starts empty, so users with none of the listed roles get no cancellations.
                List<RecognizanceCancellation> recognizanceCancellationDetailList = new List<RecognizanceCancellation>();
                if (roles.Any(p => p == "Admin" || p == "NORVATEC_Admin_Manager" || p == "NORVATEC_Financial_Controller"
                    || p == "Consulting"))
                {
                    // Full-access users receive the whole loaded list.
                    recognizanceCancellationDetailList = recognizanceCancellationList;
                }
                else if (roles.Any(p => p == "Operational_Admin"))
                {
                    // Operational_Admin filters by the staff of the project reached through the
                    // cancellation's recognition.
                    recognizanceCancellationDetailList = recognizanceCancellationList
                        .Where(x => x.Recognizance.Project.StaffList.Any(y => y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Terreno
                            || y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Consulting
                            || y.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Inmuebles)).ToList();
                }
                else if (roles.Any(p => p == "SubDirector" || p == "Director"))
                {
                    // Directors and SubDirectors keep cancellations whose recognition's project
                    // lists them as staff by Employee.Id.
                    recognizanceCancellationDetailList = recognizanceCancellationList
                        .Where(x => x.Recognizance.Project.StaffList.Any(y => y.Employee.Id == loggedUser.Id)).ToList();
                }

                // These key strings are what the output port's consumer reads. Renaming a key
                // changes the shape of the output.
                var result = new Dictionary<string, object>()
                {
                    { "plannedPaymentList", planningList },
                    { "invoiceList", invoiceDetailList },
                    { "canceledInvoiceList", canceledInvoiceDetailList },
                    { "recognizanceList", recognizanceDetailList },
                    { "recognizanceCancellationList", recognizanceCancellationDetailList },
                };
                // The output port is called only once all five lists are built, so a failure in
                // any query means no partial result is delivered.
                request.OutputPort.Handle(result);
            }
            catch (Exception ex)
            {
                // Only the caught exception's message is passed into the new GeneralException,
                // together with a fixed text.
                throw new GeneralException("Error al obtener el Forecast", ex.Message);
            }
        }

        /// <summary>
        /// Adds the staff includes for both Section1 and Section2 of client invoices. It is shared
        /// by the issued and cancelled invoice queries so both follow one rule. When the main
        /// profile is not "Consulting", each section's project gets its full StaffList with
        /// Employee. Otherwise each section's StaffList is limited to staff in Terreno, Consulting
        /// or Inmuebles.
        /// </summary>
        private static void AddStaffIncludes(List<IncludeSpecificationBase<ClientInvoiceMaster>> includes, User loggedUser)
        {
            // Like the payment and recognition includes, this reads only the main profile, so an
            // extra "Consulting" profile does not trigger the filtered include.
            if (loggedUser.Employee.Profile.ShortName != "Consulting")
            {
                // Full staff list under Section1's project, read later by the staff and unit
                // filters on Section1 rows.
                includes.Add(new IncludeSpecificationBase<ClientInvoiceMaster> {Include = p => p.Section1,
                    ThenIncludes = {p => (p as FinancialReportSection1).Project, p => (p as Project).StaffList, p => (p as ProjectStaff).Employee }});
                // The same full staff include for Section2's project. Without it, Section2 rows
                // could not be filtered by staff.
                includes.Add(new IncludeSpecificationBase<ClientInvoiceMaster> {Include = p => p.Section2,
                    ThenIncludes = {p => (p as FinancialReportSection2).Project, p => (p as Project).StaffList, p => (p as ProjectStaff).Employee }});
            }
            else
            {
                // Filtered staff include for Section1, keeping only staff whose employee extension
                // unit is one of the three units.
                includes.Add(new IncludeSpecificationBase<ClientInvoiceMaster> {Include = p => p.Section1,
                    ThenIncludes = {p => (p as FinancialReportSection1).Project,
                        p => (p as Project).StaffList.Where(x => x.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Terreno
                            || x.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Consulting
                            || x.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Inmuebles),
                        p => (p as ProjectStaff).Employee }});
                // The same filtered staff include for Section2, so both sections load the same
                // subset of staff.
                includes.Add(new IncludeSpecificationBase<ClientInvoiceMaster> {Include = p => p.Section2,
                    ThenIncludes = {p => (p as FinancialReportSection2).Project,
                        p => (p as Project).StaffList.Where(x => x.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Terreno
                            || x.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Consulting
                            || x.Employee.EmployeeExtension.TelnelorUnitId == (int)TelnelorUnitType.Inmuebles),
                        p => (p as ProjectStaff).Employee }});
            }
        }
    }
}
