/*
 * Builds notification messages for a project, an employee, a business unit, a client invoice, a
 * supplier invoice or a set of global profiles, and stores each one as an Email record through the
 * repository instead of sending it directly. Each public method gathers recipient addresses from
 * the related entities, adds active employees holding the requested profiles through
 * GetProfileEmails, and for project-linked cases adds role holders through GetProjectEmails. If no
 * address is found, nothing is written. Otherwise the addresses are deduplicated, joined with
 * semicolons into To, and saved through the shared unit of work after Create.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Mail;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using Domain.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;

namespace App.Services
{
    public class EmailService : IEmailService
    {
        /// <summary>
        /// Shared by every method: it loads entities with their eager includes and stages new Email
        /// records.
        /// </summary>
        private readonly ITelnelorRepository _repository;
        /// <summary>
        /// Staged Email records are written only when SaveChangesAsync is awaited on this unit of
        /// work.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public EmailService(ITelnelorRepository repository, IUnitOfWork unitOfWork)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Recipients are the project's role holders matching profiles, plus every active employee
        /// holding any of globalProfiles. Both lists are merged before deduplication, so a person
        /// found both ways gets a single address.
        /// </summary>
        public async Task NotifyByProject(List<string> profiles, IEnumerable<string> globalProfiles, int projectId, string body, string subject)
        {
            List<string> emailList = [];

            // A null project from an unknown projectId is dereferenced inside GetProjectEmails
            // when a role profile is requested, so projectId must exist in that case.
            IEnumerable<string> projectEmails = await GetProjectEmails(profiles, projectId);
            emailList.AddRange(projectEmails);

            IEnumerable<string> globalEmails = await GetProfileEmails(globalProfiles);
            emailList.AddRange(globalEmails);

            // An empty result skips both Create and SaveChangesAsync, so no empty Email row is
            // ever stored.
            if (emailList.Count == 0)
                return;

            // Distinct removes repeated addresses, so ["a","b","a"] becomes "a;b".
            Email email = new()
            {
                From = "",
                To = string.Join(';', emailList.Distinct()),
                Body = body,
                Subject = subject
            };

            // Create only stages the record; it reaches storage only through the SaveChangesAsync
            // that follows.
            await _repository.Create(email);

            try
            {
                await _unitOfWork.SaveChangesAsync();
            }
            catch (Exception ex)
            {

                // The exception is written to the console and then rethrown unchanged, so callers
                // still see the save failure.
                System.Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// Recipients are the employee's own address, if one exists, plus the active holders of
        /// profiles. A null profiles or an unknown employeeId simply contributes no addresses.
        /// </summary>
        public async Task NotifyByEmployee(IEnumerable<string>? profiles, int employeeId, string body, string subject)
        {
            List<string> emailList = [];

            // E-mails by Employee
            Employee? employee = await _repository.SingleOrDefault<Employee>(x => x.Id == employeeId,
                                        new IncludeSpecificationBase<Employee>()
                                        {
                                            Include = x => x.EmployeeExtension
                                        }
                                        );
            // EmployeeExtension is eagerly included above so that GetEmployeeEmail has the data it
            // reads. If no employee is found, the null-conditional yields null and the employee is
            // skipped.
            string? employeeEmail = employee?.GetEmployeeEmail();

            if (employeeEmail is not null)
                emailList.Add(employeeEmail);

            // E-mails by Profiles
            IEnumerable<string> globalEmails = await GetProfileEmails(profiles);
            // GetProfileEmails returns an empty list for null profiles, so this line needs no null
            // check.
            emailList.AddRange(globalEmails);


            // With no employee address and no profile matches, the method ends without staging
            // anything.
            if (emailList.Count == 0)
                return;

            Email email = new()
            {
                From = "",
                To = string.Join(';', emailList.Distinct()),
                Body = body,
                Subject = subject
            };

            await _repository.Create(email);

            try
            {
                await _unitOfWork.SaveChangesAsync();
            }
            catch (Exception ex)
            {

                System.Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// Targets at most two people: the unit's EmployeeAdmin when toOperational is set and its
        /// Leader when toLeader is set. A businessUnitId of 0 skips all work.
        /// </summary>
        public async Task NotifyByBusinessUnit(int businessUnitId, string body, string subject, bool toOperational, bool toLeader)
        {

            if (businessUnitId != 0)
            {
                // Both the admin and the leader are loaded with their EmployeeExtension through
                // ThenIncludes, so their addresses can be read without further queries.
                TelnelorBusinessUnit? telnelorBusinessUnit = await _repository.SingleOrDefault<TelnelorBusinessUnit>(
                                            x => x.Id == businessUnitId,
                                            new IncludeSpecificationBase<TelnelorBusinessUnit>()
                                            {
                                                Include = x => x.EmployeeAdmin,
                                                ThenIncludes = [x => ((Employee)x).EmployeeExtension]
                                            },
                                            new IncludeSpecificationBase<TelnelorBusinessUnit>()
                                            {
                                                Include = x => x.Leader,
                                                ThenIncludes = [x => ((Employee)x).EmployeeExtension]
                                            });


                List<string> emailList = new();
                // An unknown unit or a missing admin adds nothing. An admin without an address
                // adds the literal "-NO EMAIL-" marker instead, which makes the list non-empty and
                // so still produces a record.
                if (toOperational)
                    if (telnelorBusinessUnit?.EmployeeAdmin is not null)
                        emailList.Add(telnelorBusinessUnit.EmployeeAdmin.GetEmployeeEmail() ?? "-NO EMAIL-");

                // Same rule as for the admin. If both flags are set and admin and leader share an
                // address, Distinct below keeps it once.
                if (toLeader)
                    if (telnelorBusinessUnit?.Leader is not null)
                        emailList.Add(telnelorBusinessUnit.Leader.GetEmployeeEmail() ?? "-NO EMAIL-");

                // Reached when both flags are false or neither person exists, and no record is
                // created.
                if (emailList.Count == 0)
                    return;

                Email email = new()
                {
                    From = "",
                    To = string.Join(';', emailList.Distinct()),
                    Body = body,
                    Subject = subject
                };

                await _repository.Create(email);

                try
                {
                    await _unitOfWork.SaveChangesAsync();
                }
                catch (Exception ex)
                {

                    System.Console.WriteLine(ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Recipients are the requesting employee (when notifyToOwner is true), the role holders of
        /// every project referenced by the invoice's Section1 and Section2 lines, and the active
        /// holders of globalProfiles.
        /// </summary>
        public async Task NotifyByClientInvoice(List<string>? profiles, IEnumerable<string> globalProfiles, int invoiceId, string body, string subject, bool notifyToOwner = true)
        {
            // Get invoices
            ClientInvoiceMaster? invoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(x => x.Id == invoiceId,
                                                                            new()
                                                                            {
                                                                                Include = x => x.RequestedByEmployee,
                                                                                ThenIncludes = [x => ((Employee)x).EmployeeExtension]
                                                                            },
                                                                            new()
                                                                            {
                                                                                Include = x => x.Section1,
                                                                            },
                                                                            new()
                                                                            {
                                                                                Include = x => x.Section2,
                                                                            });

            // Precondition: invoiceId must match an existing invoice, because master is
            // dereferenced immediately below without a null check.
            ClientInvoiceMaster master = invoice!;

            List<string> emailList = [];

            // E-mail do ESC de quem gerou a sol.
            string? adminEmail = master.RequestedByEmployee.GetEmployeeEmail();
            // With notifyToOwner false, the requester is still loaded but their address is left
            // out.
            if (notifyToOwner && adminEmail is not null)
            {
                emailList.Add(adminEmail);
            }

            // Get financial report
            foreach (FinancialReportSection1 section1 in master.Section1)
            {
                // Runs one project query per section line. Two lines on the same project add the
                // same addresses twice, and those repeats are removed by Distinct when To is
                // built.
                IEnumerable<string> projectEmails = await GetProjectEmails(profiles, section1.ProjectId);
                emailList.AddRange(projectEmails);
            }

            // Section2 lines are handled like Section1, so a project appearing in both sections is
            // queried again.
            foreach (FinancialReportSection2 section2 in master.Section2)
            {
                IEnumerable<string> projectEmails = await GetProjectEmails(profiles, section2.ProjectId);
                emailList.AddRange(projectEmails);
            }

            IEnumerable<string> globalEmails = await GetProfileEmails(globalProfiles);
            emailList.AddRange(globalEmails);

            // Possible when the owner is excluded or has no address, no lines exist or profiles is
            // null, and no globalProfiles match.
            if (emailList.Count == 0)
                return;

            Email email = new()
            {
                From = "",
                To = string.Join(';', emailList.Distinct()),
                Body = body,
                Subject = subject
            };

            await _repository.Create(email);

            try
            {
                await _unitOfWork.SaveChangesAsync();
            }
            catch (Exception ex)
            {

                System.Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// Splits recipients into several Email records with at most ten addresses each, all
        /// sharing the same body and subject.
        /// </summary>
        public async Task NotifyByGlobalProfiles(IEnumerable<string> profiles, string body, string subject)
        {
            List<string> emailList = [];

            IEnumerable<string> globalEmails = await GetProfileEmails(profiles);
            emailList.AddRange(globalEmails);

            if (emailList.Count == 0)
                return;

            // Despite its name, this is the number of records: the ceiling of Count/10. For 23
            // addresses, (23+9)/10 = 3 records holding 10, 10 and 3 addresses.
            int chunkSize = (emailList.Count + 9) / 10;

            for (int i = 0; i < chunkSize; i++)
            {
                // Distinct applies only within each slice of ten, so an address repeated in two
                // slices appears in both records. The slice boundaries follow list order, which
                // groups addresses by profile.
                Email e = new()
                {
                    From = "",
                    To = string.Join(';', emailList.Skip(i * 10).Take(10).Distinct()),
                    Body = body,
                    Subject = subject
                };
                await _repository.Create(e);
            }

            // All records are staged first and then committed in one SaveChangesAsync. Unlike the
            // other methods, an exception here propagates without console logging.
            await _unitOfWork.SaveChangesAsync();

        }

        /// <summary>
        /// Mirrors NotifyByClientInvoice, but the projects come from the supplier invoice's Details
        /// lines rather than from two report sections.
        /// </summary>
        public async Task NotifyBySupplierInvoice(List<string>? profiles, IEnumerable<string> globalProfiles, int invoiceId, string body, string subject, bool notifyToOwner = true)
        {

            // Get invoices
            SupplierInvoice? invoice = await _repository.SingleOrDefault<SupplierInvoice>(x => x.Id == invoiceId,
                                                                            new()
                                                                            {
                                                                                Include = x => x.RequestedByEmployee,
                                                                                ThenIncludes = [x => ((Employee)x).EmployeeExtension]
                                                                            },
                                                                            new()
                                                                            {
                                                                                Include = x => x.Details,
                                                                            });

            // Precondition: invoiceId must exist, because master is used without a null check.
            SupplierInvoice master = invoice!;

            List<string> emailList = [];

            // E-mail do ESC de quem gerou a sol.
            string? adminEmail = master.RequestedByEmployee.GetEmployeeEmail();
            if (notifyToOwner && adminEmail is not null)
            {
                emailList.Add(adminEmail);
            }

            // Get financial report
            foreach (var d in master.Details)
            {
                // One project query runs per detail line, and repeated projects are collapsed
                // later by Distinct on the joined list.
                IEnumerable<string> projectEmails = await GetProjectEmails(profiles, d.ProjectId);
                emailList.AddRange(projectEmails);
            }

            // Global profile holders are appended after the project recipients, and the combined
            // list is then checked for emptiness.
            IEnumerable<string> globalEmails = await GetProfileEmails(globalProfiles);
            emailList.AddRange(globalEmails);

            if (emailList.Count == 0)
                return;

            Email email = new()
            {
                From = "",
                To = string.Join(';', emailList.Distinct()),
                Body = body,
                Subject = subject
            };

            await _repository.Create(email);

            try
            {
                await _unitOfWork.SaveChangesAsync();
            }
            catch (Exception ex)
            {

                System.Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// Maps role names in profiles to people linked to the project. Each name is checked in its
        /// own block, and the blank or null addresses those people return are skipped. A null
        /// profiles returns an empty list without touching the project.
        /// </summary>
        private async Task<IEnumerable<string>> GetProjectEmails(List<string>? profiles, int projectId)
        {
            List<string> emailList = [];

            // The includes load the staff list, the business unit's admin and the business unit's
            // leader, each with EmployeeExtension. Director, SubDirector and PmLeader are read
            // below without being listed here.
            Project? project = await _repository.SingleOrDefault<Project>(x => x.Id == projectId,
                                                                            new()
                                                                            {
                                                                                Include = x => x.StaffList,
                                                                                ThenIncludes = [x => ((ProjectStaff)x).Employee,
                                                                                                x => ((Employee)x).EmployeeExtension]
                                                                            },
                                                                            new()
                                                                            {
                                                                                Include = x => x.TelnelorBusinessUnit,
                                                                                ThenIncludes = [x => ((TelnelorBusinessUnit)x).EmployeeAdmin,
                                                                                                x => ((Employee)x).EmployeeExtension]
                                                                            },
                                                                            new()
                                                                            {
                                                                                Include = x => x.TelnelorBusinessUnit,
                                                                                ThenIncludes = [x => ((TelnelorBusinessUnit)x).Leader,
                                                                                                x => ((Employee)x).EmployeeExtension]
                                                                            });
            if (profiles is not null)
                if (profiles.Any(x => x == "Operational_Admin"))
                {
                    // "Operational_Admin" selects the project's business-unit EmployeeAdmin. The
                    // project and the admin must both be present, or this line throws.
                    string? employeeEmail = project!.TelnelorBusinessUnit.EmployeeAdmin.GetEmployeeEmail();
                    if (!string.IsNullOrWhiteSpace(employeeEmail))
                        emailList.Add(employeeEmail);
                }

            if (profiles is not null)
                if (profiles.Any(x => x == "SubDirector"))
                {
                    // "SubDirector" matches here and again in a later block, so one such profile
                    // adds both the business-unit leader and the project's SubDirector employee.
                    string? employeeEmail = project!.TelnelorBusinessUnit.Leader.GetEmployeeEmail();
                    if (!string.IsNullOrWhiteSpace(employeeEmail))
                        emailList.Add(employeeEmail);
                }

            if (profiles is not null)
                if (profiles.Any(x => x == "Director"))
                {
                    // "Director" selects the employee behind the project's Director.
                    string? employeeEmail = project!.Director.Employee.GetEmployeeEmail();
                    if (!string.IsNullOrWhiteSpace(employeeEmail))
                        emailList.Add(employeeEmail);
                }

            if (profiles is not null)
                if (profiles.Any(x => x == "SubDirector"))
                {
                    // Second "SubDirector" match: this adds the project SubDirector's address. If
                    // it equals the leader's, it is repeated until the caller deduplicates.
                    string? employeeEmail = project!.SubDirector.Employee.GetEmployeeEmail();
                    if (!string.IsNullOrWhiteSpace(employeeEmail))
                        emailList.Add(employeeEmail);
                }

            if (profiles is not null)
                if (profiles.Any(x => x == "PMLeader"))
                {
                    // "PMLeader" selects the employee behind the project's PmLeader. Matching uses
                    // exact, case-sensitive string equality.
                    string? employeeEmail = project!.PmLeader.Employee.GetEmployeeEmail();
                    if (!string.IsNullOrWhiteSpace(employeeEmail))
                        emailList.Add(employeeEmail);
                }

            // The returned list can contain duplicates and is not deduplicated here. Callers apply
            // Distinct when they build To.
            return emailList;
        }

        /// <summary>
        /// Returns the addresses of employees whose main profile or any extra profile has a
        /// ShortName equal to one of profiles, limited to Active or TemporalActive employees.
        /// </summary>
        private async Task<IEnumerable<string>> GetProfileEmails(IEnumerable<string>? profiles)
        {

            List<string> emailList = [];

            // A null profiles yields an empty list, which lets callers pass optional profile sets
            // straight through.
            if (profiles is null)
                return emailList;

            foreach (string profile in profiles)
            {
                // Runs one query per profile name. An employee holding two requested profiles is
                // returned twice and appears twice in the result.
                List<Employee> employees = await _repository.Search<Employee>(x => (x.Profile.ShortName == profile || x.ExtraProfiles.Any(p => p.Profile.ShortName == profile)) && (x.Status == EmployeeStatusEnum.Active || x.Status == EmployeeStatusEnum.TemporalActive),
                                                                                                    new IncludeSpecificationBase<Employee>()
                                                                                                    {
                                                                                                        Include = x => x.EmployeeExtension,
                                                                                                    }
                                                                                                    );
                // Employees whose GetEmployeeEmail result is null, empty or whitespace are
                // dropped, so only usable strings reach the recipient list.
                emailList.AddRange(employees.Select(employee => employee.GetEmployeeEmail()).Where(emailAddress => !string.IsNullOrWhiteSpace(emailAddress)));
            }

            return emailList;
        }
    }
}
