/*
 * Builds the project expense report. It loads the logged-in user with only the data the role and
 * scope checks need, and picks the projects that user may see from their profile short names. It
 * hides closed projects from most profiles, converts expense and client document and payment
 * amounts using the non-deleted rate history, and passes the list to the request's output port.
 * Any exception raised along the way is rethrown as a GeneralException carrying the inner message.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Services;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ReportUseCases.Requests;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Linq.Expressions;
using BELROREN.Domain.Enums;

namespace UseCases.ReportUseCases.RequestHandlers;

/// <summary>
/// Produces no return value; the result leaves only through the OutputPort carried on the request.
/// </summary>
public class ProjectExpenseReportInteractor : AsyncRequestHandler<ProjectExpenseReportInputPort>
{
    /// <summary>
    /// The single read repository used for the user lookup, the project queries and the rate
    /// history.
    /// </summary>
    private readonly ITelnelorReadRepository _repository;

    public ProjectExpenseReportInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ProjectExpenseReportInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Users with status Deleted are treated as not found. The projection loads only the employee
            // id, business unit and profile short names that the role and scope checks need.
            var loggedUser = await _repository.SingleOrDefault<User>(p =>
                                                p.Id == request.LoggedUserId &&
                                                p.Status != GeneralStatusEnum.Deleted,
                                            x => new User
                                            {
                                                EmployeeId = x.EmployeeId,
                                                Employee = new BELROREN.Domain.POCOEntities.HumanResources.Employee
                                                {
                                                    EmployeeExtension = x.Employee.EmployeeExtension == null ? null : new BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtension
                                                    {
                                                        BusinessUnitId = x.Employee.EmployeeExtension.BusinessUnitId,
                                                    },
                                                    Profile = new BELROREN.Domain.POCOEntities.CatalogEntities.Profile
                                                    {
                                                        ShortName = x.Employee.Profile.ShortName,
                                                    },
                                                    ExtraProfiles = x.Employee.ExtraProfiles.Select(p => new BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtraProfile
                                                    {
                                                        Profile = new BELROREN.Domain.POCOEntities.CatalogEntities.Profile
                                                        {
                                                            ShortName = p.Profile.ShortName,
                                                        },
                                                    }).ToList()
                                                }
                                            });


            // This exception is caught by the handler's own catch below and rewrapped, so callers
            // see the generic report error, not this message.
            if (loggedUser == null) throw new GeneralException("El usuario autenticado no es válido");

            // Collects the main profile plus every extra profile. Duplicates do no harm because
            // the list is only tested with Any and All.
            List<string> profiles = new List<string>();
            profiles.Add(loggedUser.Employee.Profile.ShortName);
            profiles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
            // ClientLegalDocuments and Expenses each appear twice, with a different ThenInclude
            // each time, so that both child navigations of each collection are loaded. Both query
            // branches below use this same include set.
            var includes = new List<IncludeSpecificationBase<Project>>()
            {
                //  Include 1
                new IncludeSpecificationBase<Project>(p => p.Region),

                //  Include 2
                new IncludeSpecificationBase<Project>(p => p.TelnelorBusinessUnit),

                new IncludeSpecificationBase<Project>
                {
                    Include = p => p.ClientLegalDocuments,
                    ThenIncludes = {
                        p => (p as ProjectClientLegalDocument).CurrencyType
                    }
                },

                new IncludeSpecificationBase<Project>
                {
                    Include = p => p.ClientLegalDocuments,
                    ThenIncludes = {
                                p => (p as ProjectClientLegalDocument).ClientPayments
                    }
                },

                //  Expenses > Expense
                new IncludeSpecificationBase<Project>
                {
                    Include = x => x.Expenses,
                    ThenIncludes = {
                        x => (x as ProjectExpense).Expense
                    }
                },

                //  Expenses > CurrencyType
                new IncludeSpecificationBase<Project>
                {
                    Include = x => x.Expenses,
                    ThenIncludes = {
                        x => (x as ProjectExpense).CurrencyType
                    }
                },

            };

            List<Project> response;

            // Exact, case-sensitive name matches. Any one of these profiles gives visibility of
            // every project, with no staff or business unit filter.
            if (profiles.Any(r => r is "Admin" or "Operational_Admin" or "NORVATEC_Admin_Manager" or "Contractual" or "Acc_Rec_Payable" or "NORVATEC_Financial_Controller" or "Consulting"))
            {
                response = await _repository.GetAll(includes.ToArray());
            }
            else
            {
                // Null when the employee has no extension; the business unit clause below is then
                // false for every project.
                var businessUnitId = loggedUser.Employee.EmployeeExtension?.BusinessUnitId;
                // A project is kept if the user is on its staff list and the project has not
                // ended. That means either the staff entry's ToDate is today or later, or the
                // project's EstimatedEndDate is already past, in which case any staff entry
                // counts. A project is also kept if it belongs to the user's business unit.
                // Example: a ToDate of yesterday on a project ending next month excludes it unless
                // the business units match.
                response = await _repository.SearchNoTracking(p => p.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId && 
                                                            (x.ToDate.Date >= DateTime.Today || p.EstimatedEndDate.Date < DateTime.Today) ) 
                                            || (businessUnitId != null && p.TelnelorBusinessUnitId == businessUnitId),
                                            includes.ToArray());
            }

            // Closed projects stay only for Admin or PMLeader. A PMLeader outside the global list
            // still sees just their scoped projects, but sees the closed ones among them.
            if (profiles.All(r => r is not ("Admin" or "PMLeader")))
            {
                response = response.Where(p => p.EntityStatus != ProjectStatusEnum.Closed).ToList();
            }

            // Rate history with status Deleted is left out, so only the remaining rates are used for
            // conversion.
            var currencyTypeHistory = await _repository.SearchNoTracking<CurrencyTypeHistory>(ct => ct.Status != GeneralStatusEnum.Deleted);

            // Each project is updated in place against the same shared history list before it is
            // handed on.
            response.ForEach(x =>
            {
                x.SetExpensesExchange(currencyTypeHistory);
                x.SetClientDocAndPaymentsExchange(currencyTypeHistory);
            });

            request.OutputPort.Handle(response);
        }
        catch (Exception ex)
        {
            // Only the inner exception's message is kept; its type and stack trace are not passed
            // on.
            throw new GeneralException("Error al consultar el reporte", ex.Message);
        }
    }
}
