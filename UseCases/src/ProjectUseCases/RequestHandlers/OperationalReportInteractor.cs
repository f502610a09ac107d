/*
 * Loads the signed-in user with the main profile and extra profiles, picks the project set those
 * profiles allow, converts expenses and passes the list to the output port. Any failure along the
 * way, including an unknown user, surfaces as a single GeneralException that carries the original
 * message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.RequestHandlers;

/// <summary>
/// The projects the signed-in user may see (the visibility rule of ProjectAdvancedListInteractor),
/// loaded with what ProjectOpReportPresenter reads: region, type, location country, unit, currency,
/// staff, operational data and expenses converted with the exchange history.
/// </summary>
public class OperationalReportInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<OperationalReportInputPort>
{
    private readonly ITelnelorReadRepository _repository = repository;

    protected override async Task Handle(OperationalReportInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Deleted users count as absent. Each include loads one path under Employee: its
            // profile, its extension (read below for the business unit) and its extra profiles
            // with their profiles.
            User? loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } },
                new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).EmployeeExtension } },
                new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile } });
            if (loggedUser is null)
                throw new GeneralException("El usuario autenticado no es válido");

            // The main profile comes first, then each extra profile. Duplicates do no harm because
            // the list is only tested with Any.
            List<string> userProfiles = new List<string> { loggedUser.Employee.Profile.ShortName };
            userProfiles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            // Both branches use the same include list, so every returned project carries the same
            // loaded navigations.
            IncludeSpecificationBase<Project>[] specList =
            {
                new IncludeSpecificationBase<Project>(p => p.Region),
                new IncludeSpecificationBase<Project>(p => p.ProjectType),
                new IncludeSpecificationBase<Project>(p => p.Location.Country),
                new IncludeSpecificationBase<Project>(p => p.TelnelorBusinessUnit),
                new IncludeSpecificationBase<Project>(p => p.CurrencyType),
                new IncludeSpecificationBase<Project>(p => p.ProjectOperationalData),
                new IncludeSpecificationBase<Project> { Include = p => p.StaffList, ThenIncludes = { s => (s as ProjectStaff).Employee } },
                new IncludeSpecificationBase<Project> { Include = p => p.Expenses, ThenIncludes = { x => (x as ProjectExpense).CurrencyType } },
                new IncludeSpecificationBase<Project> { Include = p => p.Expenses, ThenIncludes = { x => (x as ProjectExpense).Expense, e => (e as Expense).GlobalExpense } }
            };

            List<Project> projects;
            // Any of these seven profiles sees every project. Otherwise a project is kept when the
            // user is on its staff and either the staff ToDate is today or later or the project's
            // estimated end date has passed, or when the project belongs to the user's business
            // unit. For example, staff until yesterday on a project ending next month is dropped
            // unless the unit matches.
            if (userProfiles.Any(r => r == "Admin" || r == "Operational_Admin" || r == "NORVATEC_Admin_Manager" || r == "Contractual" || r == "Acc_Rec_Payable" || r == "NORVATEC_Financial_Controller" || r == "Consulting"))
                projects = await _repository.GetAll<Project>(specList);
            else
                projects = await _repository.Search<Project>(p => p.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId && (x.ToDate.Date >= DateTime.Today || p.EstimatedEndDate.Date < DateTime.Today)) || p.TelnelorBusinessUnitId == loggedUser.Employee.EmployeeExtension.BusinessUnitId, specList);

            // Non-deleted history entries are read without change tracking.
            List<CurrencyTypeHistory> currencyTypeHistory = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);
            projects.ForEach(p => p.SetExpensesExchange(currencyTypeHistory));

            request.OutputPort.Handle(projects);
        }
        catch (Exception ex)
        {
            // Only the caught exception's message is passed on, not the exception itself.
            throw new GeneralException("Error al consultar el reporte operativo de proyectos", ex.Message);
        }
    }
}
