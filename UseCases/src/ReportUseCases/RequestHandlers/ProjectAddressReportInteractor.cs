/*
 * Handles the project address report request by loading the requesting user with their main
 * profile, extra profiles and extension, then collecting the short names of all their profiles as
 * roles. Users with any listed administrative role get every project. Other users get projects
 * where they are on staff, or projects in their business unit. Canceled projects are removed
 * unless a role is Admin or PMLeader. The list goes to the request's output port, because the
 * handler itself returns nothing.
 */
using MediatR;
using UseCases.ReportUseCases.Requests;
using BELROREN.Domain.Enums;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using System.Linq;
using BELROREN.Domain.Interfaces;
using System.Linq.Expressions;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Exceptions;

namespace UseCases.ReportUseCases.RequestHandlers;

public class ProjectAddressReportInteractor : AsyncRequestHandler<ProjectAddressReportInputPort>
{
    /// <summary>
    /// Read-only store used for both the user lookup and the project queries.
    /// </summary>
    private readonly ITelnelorReadRepository _repository;

    public ProjectAddressReportInteractor(ITelnelorReadRepository repository)
    {
        this._repository = repository;
    }

    protected override async Task Handle(ProjectAddressReportInputPort request, CancellationToken cancellationToken)
    {
        try
        {
             // Se consulta el usuario en la bd y lanza excepcion si no es valido
            var loggedUser = await this._repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>[]
                {
                    new IncludeSpecificationBase<User>()
                    {
                        // Each include starts again from Employee so that a separate chain can be
                        // followed: the profile, each extra profile's profile, and the extension.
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
                });
            // Users who are missing or marked Deleted stop the report here, but the catch below
            // wraps this error like any other.
            if (loggedUser == null)
                throw new GeneralException("El usuario autenticado no es válido");

            // The short-name checks below depend on Employee, its Profile and the ExtraProfiles
            // having been loaded by the includes above.
            var rolesToFilter = new List<string>() { loggedUser.Employee.Profile.ShortName };
            rolesToFilter.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            List<IncludeSpecificationBase<Project>> projectIncludes = new List<IncludeSpecificationBase<Project>>()
            {
                new IncludeSpecificationBase<Project>(p => p.Region),
                new IncludeSpecificationBase<Project>(p => p.TelnelorBusinessUnit),
                new IncludeSpecificationBase<Project>(p => p.Location.Country),
            };

            List<Project> projects;
            // Los administradores de la plataforma pueden ver todos los proyectos sin importar si estos son staff de los mismos
            if(rolesToFilter.Any(r => r is "Admin" or "Operational_Admin" or "NORVATEC_Admin_Manager" or "Contractual" or "Acc_Rec_Payable" or "NORVATEC_Financial_Controller" or "Consulting"))
                projects = await this._repository.GetAll(projectIncludes.ToArray());
            // Se trata de otro tipo de usuario
            else
            {
                var businessUnitId = loggedUser.Employee.EmployeeExtension?.BusinessUnitId;
                // A staff entry counts while its ToDate is today or later, or at any date once the
                // project's estimated end has passed. Example: a staff entry that ended yesterday
                // on a project ending next month is excluded, unless the project's business unit
                // matches the user's.
                projects = await this._repository.Search<Project>(p => p.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId &&
                    (x.ToDate.Date >= DateTime.Today || p.EstimatedEndDate.Date < DateTime.Today)) || (businessUnitId != null && p.TelnelorBusinessUnitId == businessUnitId), projectIncludes.ToArray());
            }

            // Se filtran por estado activo si no es admin o lider de proyecto
            if (rolesToFilter.All(r => r is not ("Admin" or "PMLeader")))
                projects = projects.Where(p => p.EntityStatus != ProjectStatusEnum.Canceled).ToList();

            // Procesa los resultados
            request.OutputPort.Handle(projects);
        }
        catch (Exception e)
        {
            // Every failure, including the invalid-user error above, comes out with this one
            // message, and the original exception is kept as the inner exception.
            throw new GeneralException("Error al consultar el reporte", e);
        }
    }
}
