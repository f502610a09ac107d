/*
 * Builds the general project report for the logged-in user and passes the resulting project list
 * to the request's output port. It loads the user with their employee profiles and reads role
 * short names from them. Those roles decide whether every project is read or only projects tied to
 * the user's staff assignments or business unit. Canceled projects are then removed unless the
 * user is Admin or PMLeader. Finally it sets each project's exchange data from the non-deleted
 * currency history before handing the list on.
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
using UseCases.ReportUseCases.Requests;

namespace UseCases.ReportUseCases.RequestHandlers;

public class ReportProjectGeneralInteractor : AsyncRequestHandler<ReportProjectGeneralInputPort>
{
    /// <summary>
    /// Read-only repository, used for every query in the handler.
    /// </summary>
    private readonly ITelnelorReadRepository _repository;

    public ReportProjectGeneralInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ReportProjectGeneralInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The three Employee includes bring in the primary Profile, each ExtraProfile with its
            // Profile, and the EmployeeExtension, because all three are read below without further
            // queries.
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new List<IncludeSpecificationBase<User>>()
                {
                    new IncludeSpecificationBase<User>()
                    {
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee).Profile }
                    },
                    new IncludeSpecificationBase<User>()
                    {
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile }
                    },
                    new IncludeSpecificationBase<User>()
                    {
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee).EmployeeExtension }
                    },
                }.ToArray()
                );

            // A deleted or unknown user id ends here, before any project is read.
            if(loggedUser == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }
          
            // The role list holds the primary profile's short name followed by each extra
            // profile's short name, and may contain duplicates.
            List<string> loggedUserRoles = new List<string>();
            loggedUserRoles.Add(loggedUser.Employee.Profile.ShortName);
            loggedUserRoles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            List<IncludeSpecificationBase<Project>> includes = new List<IncludeSpecificationBase<Project>>();
            includes.Add(new IncludeSpecificationBase<Project>(p => p.Client));
            includes.Add(new IncludeSpecificationBase<Project>(p => p.Region));
            includes.Add(new IncludeSpecificationBase<Project>(p => p.ProjectType));
            includes.Add(new IncludeSpecificationBase<Project>(p => p.Assignment));
            includes.Add(new IncludeSpecificationBase<Project>(p => p.RealEstateType));
            includes.Add(new IncludeSpecificationBase<Project>(p => p.ProjectDelivery));
            includes.Add(new IncludeSpecificationBase<Project>(p => p.PrincipalOrAdvisoryAgency));
            includes.Add(new IncludeSpecificationBase<Project>(p => p.CurrencyType));
            includes.Add(new IncludeSpecificationBase<Project>(p => p.TelnelorBusinessUnit));

            List<Project> projects;


            // A single matching role is enough to read all projects; every other user goes through
            // the filtered search.
            if (loggedUserRoles.Any(r => r == "Admin" || r == "Operational_Admin" || r == "NORVATEC_Admin_Manager" || r == "Contractual" || r == "Acc_Rec_Payable" || r == "NORVATEC_Financial_Controller" || r == "Consulting"))
            {
                projects = await _repository.GetAll<Project>(includes.ToArray());
            }
            else
            {
                //VALIDAR SI EL USUARIO ES UN EJECUTIVO
                var businessUnitId = loggedUser.Employee.EmployeeExtension?.BusinessUnitId;
                // A project matches if the user is on its staff with a ToDate of today or later,
                // or if the project's estimated end is already past. It also matches if it belongs
                // to the user's business unit, but only when an extension with a unit exists.
                projects = await _repository.Search<Project>(p => 
                    p.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId && (x.ToDate.Date >= DateTime.Today || p.EstimatedEndDate.Date < DateTime.Today))
                    || (businessUnitId != null && p.TelnelorBusinessUnitId == businessUnitId), includes.ToArray());
            }

            // This check is separate from the one above. A "Consulting" user sees all projects
            // except canceled ones, while a user whose only role is "PMLeader" goes through the
            // filtered search and keeps canceled projects.
            if(loggedUserRoles.All(r => r != "Admin" && r != "PMLeader"))
            {
                //SI NO ES ADMIN O LIDER DE PM, SOLO PUEDEN VER PROYECTOS QUE NO ESTEN CANCELADOS
                projects = projects.Where(p => p.EntityStatus != ProjectStatusEnum.Canceled).ToList();
            }

            // Non-deleted history is loaded once and shared by every project's exchange
            // calculation.
            var currencyTypeHistory = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);

            projects.ForEach(x => x.SetProjectExchange(currencyTypeHistory));
            request.OutputPort.Handle(projects);
        }
        catch (Exception ex)
        {
            // Every failure, including the invalid-user exception above, is rethrown with this
            // message, and the original message is passed as the second argument.
            throw new GeneralException("Error al consultar el reporte de proyectos", ex.Message);
        }
    }
}
