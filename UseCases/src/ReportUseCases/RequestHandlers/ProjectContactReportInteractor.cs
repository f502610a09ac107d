/*
 * Builds the project contact report for the logged-in user and hands the resulting project list to
 * the request's output port. It loads the user with the employee's main, extra and extension data,
 * then gathers every profile short name. If any profile is in a fixed access list, all projects
 * are loaded; otherwise only projects linked through staffing or business unit are. Draft projects
 * are then removed unless the user holds Admin or PMLeader. Any failure is rethrown as a single
 * GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ReportUseCases.Requests;

namespace UseCases.ReportUseCases.RequestHandlers
{
    public class ProjectContactReportInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<ProjectContactReportInputPort>
    {
        private readonly ITelnelorReadRepository _repository = repository;

        protected override async Task Handle(ProjectContactReportInputPort request, CancellationToken cancellationToken)
        {
            // Se reciben los parámetros del request para procesarlos
            try
            {
                // Extrae el usuario
                var loggedUser = (await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>
                    (
                        p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                        new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
                        {
                            Include = p => p.Employee,
                            ThenIncludes = { e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).Profile }
                        },
                        new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
                        {
                            Include = p => p.Employee,
                            ThenIncludes = { e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).ExtraProfiles,
                            p => (p as BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtraProfile).Profile }
                        },
                        new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
                        {
                            Include = p => p.Employee,
                            ThenIncludes = { e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).EmployeeExtension }
                        }))!;

                // A user with status Deleted is filtered out by the query and lands here as invalid.
                if (loggedUser == null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // The main profile comes first, followed by each extra profile's short name, so
                // one list covers every role the user holds.
                var loggedUserProfiles = new List<string>();
                loggedUserProfiles.Add(loggedUser.Employee.Profile.ShortName);
                loggedUserProfiles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // Region, business unit and client are loaded with each project, whichever query
                // branch runs.
                var includeSpecifications = new List<IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.Project>>
                {
                    new(p => p.Region),
                    new(p => p.TelnelorBusinessUnit),
                    new(p => p.Client)
                };

                var accessLevels = new[] { "Admin", "Operational_Admin", "NORVATEC_Admin_Manager", "Contractual", "Acc_Rec_Payable", "NORVATEC_Financial_Controller", "Consulting" };
                List<BELROREN.Domain.POCOEntities.Project.Project> projects;

                // One matching profile is enough to see every project.
                if (loggedUserProfiles.Any(r => accessLevels.Contains(r)))
                {
                    projects = await _repository.GetAll(includeSpecifications.ToArray());
                }
                else
                {
                    // With no extension or no business unit, this stays null and only the staffing
                    // condition can match.
                    var businessUnitId = loggedUser.Employee.EmployeeExtension?.BusinessUnitId;
                    // A project matches when the user is on its staff and either that assignment
                    // ends today or later, or the project's estimated end has already passed. A
                    // project in the user's business unit also matches.
                    projects = await _repository.Search(
                        p => p.StaffList.Any(x =>
                                 x.EmployeeId == loggedUser.EmployeeId &&
                                 ((x.ToDate.Date >= DateTime.Today ||
                                 p.EstimatedEndDate.Date < DateTime.Today)))
                            || (businessUnitId != null && p.TelnelorBusinessUnitId == businessUnitId), includeSpecifications.ToArray());
                }

                // For example, a Contractual user sees all projects except drafts, while an Admin
                // user keeps drafts.
                if (loggedUserProfiles.All(r => r != "Admin" && r != "PMLeader"))
                    projects = projects.Where(p => p.EntityStatus != BELROREN.Domain.Enums.ProjectStatusEnum.Draft).ToList();

                request.OutputPort.Handle(projects);
            }
            catch (Exception ex)
            {
                // The catch also wraps the invalid-user exception, so that message ends up as the
                // inner exception.
                throw new GeneralException("Error al consultar el reporte", ex);
            }
        }
    }
}
