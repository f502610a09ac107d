/*
 * Builds the project and staff report for the logged-in user and hands the resulting list to the
 * request's output port. It loads the user with only the profile and business-unit fields it
 * needs, and gathers the primary and extra profile short names as roles. The roles decide whether
 * every project is read or only the user's own and business-unit projects. One shared projection
 * limits what each project and staff row carries. Staff rows are then trimmed for a Consulting
 * primary profile, and drafts are dropped unless a role is Admin or PMLeader.
 */
using System.Linq.Expressions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases.ReportUseCases.Requests;

namespace UseCases.ReportUseCases.RequestHandlers
{
    /// <summary>
    /// Returns no value: the only result leaves through request.OutputPort, so callers must read it
    /// there.
    /// </summary>
    public class ProjectEmployeeReportInteractor : AsyncRequestHandler<ProjectEmployeeReportInputPort>
    {
        /// <summary>
        /// Read repository used both for the user lookup and for the project queries, all in one
        /// call of Handle.
        /// </summary>
        private readonly ITelnelorReadRepository _repository;

        public ProjectEmployeeReportInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectEmployeeReportInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // When no non-deleted user matches, the throw happens inside the try, so the catch
                // below rewraps it as the generic report error, passing this message along as the
                // second argument.
                var loggedUser = await _repository.SingleOrDefault<User>(
                            p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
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
                            }
                            ) ?? throw new GeneralException("El usuario autenticado no es válido");

                // The primary profile comes first and the extra profiles follow; duplicates can
                // appear, but the list is only used with Any and All, so they change nothing.
                var roles = new List<string>() { loggedUser.Employee.Profile.ShortName };
                roles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // Both query branches share this projection, so a field added here reaches every
                // role. The Consulting filter below reads staff EmployeeExtension.TelnelorUnitId,
                // which this projection always fills.
                Expression<Func<Project, Project>> expression = x => new Project
                {
                    
                    Client = new Client {  Name = x.Client.Name },
                    ProjectName = x.ProjectName,
                    EntityStatus = x.EntityStatus,
                    StartDate = x.StartDate,
                    EstimatedEndDate = x.EstimatedEndDate,
                    DateAwarded = x.DateAwarded,
                    Region = new Region { Description = x.Region.Description },
                    TelnelorBusinessUnit = new TelnelorBusinessUnit { Description = x.TelnelorBusinessUnit.Description },
                    StaffList = x.StaffList.Select(e => new ProjectStaff
                    {
                        Employee = new Employee
                        {
                            Name = e.Employee.Name,
                            FatherLastName = e.Employee.FatherLastName,
                            MotherLastName = e.Employee.MotherLastName,
                            EmployeeExtension = new EmployeeExtension
                            {
                                TelnelorUnitId = e.Employee.EmployeeExtension.TelnelorUnitId,
                                TelnelorUnit = new TelnelorUnit
                                {
                                    SimpleViewName = e.Employee.EmployeeExtension.TelnelorUnit.SimpleViewName
                                },
                                EntryDate = e.Employee.EmployeeExtension.EntryDate,
                                PayrollMoveDate = e.Employee.EmployeeExtension.PayrollMoveDate,
                                Relocation = e.Employee.EmployeeExtension.Relocation,
                            },
                            DeregisteredEmployee = e.Employee.DeregisteredEmployee == null ? null : new DeregisteredEmployee
                            {
                                DeregisterDate = e.Employee.DeregisteredEmployee.DeregisterDate
                            },
                            Status = e.Employee.Status,
                        },
                        FromDate = e.FromDate,
                        ToDate = e.ToDate,
                        WorkingPct = e.WorkingPct,
                        ClientCostPct = e.ClientCostPct,
                        Position = e.Position,
                        ProjectWorkModality = e.ProjectWorkModality,
                    }).ToList()
                };

                List<Project> projectList;

                // Holding any one of these roles, whether primary or extra, is enough to read
                // every project without the staff or business-unit restriction.
                if (roles.Any(r => r is "Admin" or "Operational_Admin" or "NORVATEC_Admin_Manager"
                             or "Contractual" or "Acc_Rec_Payable" or "NORVATEC_Financial_Controller"
                             or "Consulting"))
                {
                    projectList = await _repository.GetAll(expression);
                }
                else
                {
                    var businessUnitId = loggedUser.Employee.EmployeeExtension?.BusinessUnitId;
                    // A project matches when the user is on its staff with a ToDate of today or
                    // later, or with any ToDate once the project's estimated end has passed. It
                    // also matches when the user has a business unit equal to the project's. For
                    // example, a ToDate of yesterday with an estimated end next month excludes the
                    // project unless the business units match.
                    projectList = await _repository.Search(p => p.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId
                                                                        && (x.ToDate.Date >= DateTime.Today || p.EstimatedEndDate.Date < DateTime.Today))
                                                            || (businessUnitId != null && p.TelnelorBusinessUnitId == businessUnitId)
                                                                , expression);
                    
                }
                // Only the primary profile is checked here, not the extra ones. Each project's
                // staff list is replaced in place by the rows whose unit is one of the three
                // listed.
                if (loggedUser.Employee.Profile.ShortName == "Consulting")
                {
                    projectList.ForEach(x => x.StaffList = x.StaffList.Where(staff => staff.Employee.EmployeeExtension.TelnelorUnitId is
                                                                                     ((int)GallenixUnitsEnum.ConstructionTelnelor or
                                                                                     (int)GallenixUnitsEnum.PropertyManagment or
                                                                                     (int)GallenixUnitsEnum.FacilityManagment)).ToList());
                }

                // Drafts stay only if some role is Admin or PMLeader. For example, roles
                // Consulting and PMLeader keep drafts, while Consulting alone removes them.
                if (roles.All(r => r is not "Admin"
                             and not "PMLeader"))
                {
                    projectList = projectList!.Where(p => p.EntityStatus != ProjectStatusEnum.Draft).ToList();
                }

                request.OutputPort.Handle(projectList!);
            }
            catch (Exception ex)
            {
                // Every failure, including the invalid-user case above, leaves as a
                // GeneralException that carries the inner exception's message but not the
                // exception itself.
                throw new GeneralException("Error al consultar el reporte", ex.Message);
            }
        }
    }
}
