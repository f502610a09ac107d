/*
 * Builds and saves one Notification addressed to a set of user accounts, chosen by project roles,
 * a single employee, a business unit, the projects on a client or supplier invoice, or global
 * profiles. Each public method collects user ids into a list, returns without saving when the list
 * is empty, removes duplicates, adds one UserNotification per id to the notification's Users, then
 * calls Create followed by SaveChangesAsync. Two private helpers resolve the ids:
 * GetProjectUserIds maps role names to people linked to a loaded project, and GetProfileUserIds
 * queries active employees holding each profile.
 */
using BELROREN.Domain.Enums;
using System.Linq.Expressions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using Domain.Services.Interfaces;

namespace App.Services;

public class NotificationService : INotificationService
{
    /// <summary>
    /// Used both to read the entities that decide recipients and to create the notification; the
    /// unit of work is then asked to save.
    /// </summary>
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;

    public NotificationService(
        ITelnelorRepository repository, 
        IUnitOfWork unitOfWork)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
    }

    /// <summary>
    /// Envía una notificación por proyecto (CBU admin/leader/Director/SubDirector/PMLeader)
    /// </summary>
    public async Task NotifyByProject(
        List<string> profiles,
        IEnumerable<string> globalProfiles,
        int projectId,
        Notification notification)
    {
        // Project roles and global profiles can name the same person, so ids are gathered with
        // duplicates and only made distinct when the links are added.
        List<int> userList = new();

        IEnumerable<int> projectUserIds = await GetProjectUserIds(profiles, projectId);
        userList.AddRange(projectUserIds);

        IEnumerable<int> profileUserIds = await GetProfileUserIds(globalProfiles);
        userList.AddRange(profileUserIds);

        // With no recipients nothing is created or saved, so callers get no notification row at
        // all; for example, a project with no matching roles and null globalProfiles ends here.
        if (userList.Count == 0)//No action needed
            return;

        // Distinct keeps one link per user: if user 7 is the project's admin and also holds a
        // global profile, 7 is in the list twice but gets a single UserNotification.
        foreach (var userId in userList.Distinct())
        {
            notification.Users.Add(new UserNotification
            {
                Notification = notification,
                UserId = userId
            });
        }

        // Create runs before SaveChangesAsync so the save includes the notification together with
        // the user links attached just above.
        await _repository.Create(notification);
        await _unitOfWork.SaveChangesAsync();
    }

    /// <summary>
    /// Envía una notificación por empleado de Telnelor / operativos/gerentes (perfiles)
    /// </summary>
    public async Task NotifyByEmployee(
        IEnumerable<string> profiles,
        int employeeId,
        Notification notification)
    {
        // UserAccount is included because the id taken below comes from the employee's account,
        // not from the employee.
        var employee = await _repository.SingleOrDefault<Employee>(
            x => x.Id == employeeId,
            new IncludeSpecificationBase<Employee>(x => x.UserAccount)
        );

        List<int> userList = new();

        // An unknown employeeId does not stop the call; holders of the listed profiles are still
        // notified.
        if (employee != null)
            userList.Add(employee.UserAccount.Id);

        IEnumerable<int> profileUserIds = await GetProfileUserIds(profiles);
        userList.AddRange(profileUserIds);

        if (userList.Count == 0)//No action needed
            return;

        foreach (var userId in userList.Distinct())
        {
            notification.Users.Add(new UserNotification
            {
                Notification = notification,
                UserId = userId
            });
        }

        await _repository.Create(notification);
        await _unitOfWork.SaveChangesAsync();
    }

    /// <summary>
    /// Envía una notificación por unidad de negocio
    /// </summary>
    public async Task NotifyByBusinessUnit(
        int businessUnitId,
        Notification notification,
        bool toOperational,
        bool toLeader)
    {
        // Loads the unit's Leader and EmployeeAdmin, each followed through ThenIncludes to its
        // UserAccount, which is where the ids are read.
        IncludeSpecificationBase<TelnelorBusinessUnit>[] cbuSpecification = new[] {
            new IncludeSpecificationBase<TelnelorBusinessUnit>{
                Include = x => x.Leader,
                ThenIncludes = new List<Expression<Func<object, object>>>{
                    x => ((Employee)x).UserAccount
                }
            },
            new IncludeSpecificationBase<TelnelorBusinessUnit>{
                Include = x => x.EmployeeAdmin,
                ThenIncludes = new List<Expression<Func<object, object>>>{
                    x => ((Employee)x).UserAccount
                }
            }
        };
        
        // An id of 0 skips the query and leaves cbu null, which leaves the list empty and ends the
        // method without saving.
        var cbu = businessUnitId == 0 ? null :
            await _repository.SingleOrDefault(x => x.Id == businessUnitId, cbuSpecification);

        List<int> userList = new ();

        // toOperational picks the unit's admin employee and toLeader its leader; with both false
        // nothing is sent. If one employee fills both roles, Distinct below leaves one link.
        if (toOperational)
            if(cbu?.EmployeeAdmin != null)
                userList.Add(cbu.EmployeeAdmin.UserAccount.Id);
        
        if (toLeader)
            if(cbu?.Leader != null)
                userList.Add(cbu.Leader.UserAccount.Id);
        
        if(userList.Count == 0)//No action needed
            return;

        foreach (var userId in userList.Distinct())
            notification.Users.Add(new UserNotification
            {
                Notification = notification,
                UserId = userId
            });

        await _repository.Create(notification);
        await _unitOfWork.SaveChangesAsync();
    }

    /// <summary>
    /// Envía una notificación por cada proyecto de Client invoice
    /// </summary>
    public async Task NotifyByClientInvoice(
        List<string> profiles, 
        IEnumerable<string>? globalProfiles, 
        int invoiceId,
        Notification notification,
        bool notifyToOwner = true)
    {
        // Loads the requester's account plus the Section1 and Section2 lines, whose ProjectId
        // values decide which projects' roles are notified.
        var invoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(
            x => x.Id == invoiceId,
            new IncludeSpecificationBase<ClientInvoiceMaster>[] {
                new IncludeSpecificationBase<ClientInvoiceMaster>{
                    Include = x => x.RequestedByEmployee,
                    ThenIncludes = new List<Expression<Func<object, object>>>{
                        x => ((Employee)x).UserAccount
                    }
                },
                new IncludeSpecificationBase<ClientInvoiceMaster>(x=>x.Section1),
                new IncludeSpecificationBase<ClientInvoiceMaster>(x=>x.Section2),
            });
        
        List<int> userIds = new ();

        // notifyToOwner adds the employee who requested the invoice as a recipient.
        if (notifyToOwner)
            userIds.Add(invoice.RequestedByEmployee.UserAccount.Id);

        // The project lookup runs once per line, not once per project: Section1 lines on projects
        // 3 and 5 and a Section2 line on project 3 make three lookups, and the repeated ids are
        // merged by Distinct later.
        foreach (var item in invoice.Section1)
        {
            var user = await GetProjectUserIds(profiles, item.ProjectId);
            userIds.AddRange(user);
        }
        foreach (var item in invoice.Section2)
        {
            var user = await GetProjectUserIds(profiles, item.ProjectId);
            userIds.AddRange(user);
        }

        // globalProfiles may be null, in which case the helper contributes no ids.
        var profileUserIds = await GetProfileUserIds(globalProfiles);
        userIds.AddRange(profileUserIds);

        if (userIds.Count == 0)//No action needed
            return;

        foreach (var userId in userIds.Distinct())
        {
            notification.Users.Add(new UserNotification
            {
                Notification = notification,
                UserId = userId
            });
        }

        await _repository.Create(notification);
        await _unitOfWork.SaveChangesAsync();
    }

    /// <summary>
    /// Envia una notificaciòn por perfiles globales
    /// </summary>
    public async Task NotifyByGlobalProfiles(
        IEnumerable<string>? profiles,
        Notification notification)
    {
        // A null or empty profile list, or profiles with no active holders, leaves the list empty
        // and nothing is saved.
        List<int> userList = new();

        IEnumerable<int> profileUserIds = await this.GetProfileUserIds(profiles);
        userList.AddRange(profileUserIds);

        if (userList.Count == 0)//No action needed
            return;

        foreach (var userId in userList.Distinct())
        {
            notification.Users.Add(new UserNotification
            {
                Notification = notification,
                UserId = userId
            });
        }

        await _repository.Create(notification);
        await _unitOfWork.SaveChangesAsync();
    }

    /// <summary>
    /// Envía una notificación por cada proyecto de Supplier invoice
    /// </summary>
    public async Task NotifyBySupplierInvoice(
        List<string> profiles,
        IEnumerable<string>? globalProfiles,
        int invoiceId,
        Notification notification,
        bool notifyToOwner = true)
    {
        // Same flow as the client invoice, but projects come from the supplier invoice's Details
        // lines.
        var invoice = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.SupplierInvoice.SupplierInvoice>(
            x => x.Id == invoiceId,
            new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.SupplierInvoice.SupplierInvoice>[] {
                new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.SupplierInvoice.SupplierInvoice>{
                    Include = x => x.RequestedByEmployee,
                    ThenIncludes = new List<Expression<Func<object, object>>>{
                        x => ((Employee)x).UserAccount
                    }
                },
                new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.SupplierInvoice.SupplierInvoice>(x => x.Details),
            });

        List<int> userIds = new ();

        if (notifyToOwner)
            userIds.Add(invoice.RequestedByEmployee.UserAccount.Id);

        // One project lookup per detail line; lines on the same project give repeated ids that
        // Distinct removes.
        foreach (var item in invoice.Details)
        {
            var user = await GetProjectUserIds(profiles, item.ProjectId);
            userIds.AddRange(user);
        }

        var profileUserIds = await this.GetProfileUserIds(globalProfiles);
        userIds.AddRange(profileUserIds);

        if (userIds.Count == 0)//No action needed
            return;

        foreach (var userId in userIds.Distinct())
        {
            notification.Users.Add(new UserNotification
            {
                Notification = notification,
                UserId = userId
            });
        }

        await _repository.Create(notification);
        await _unitOfWork.SaveChangesAsync();
    }

    /// <summary>
    /// Obtiene ids de los empleados de Admin, Leader y SubDirector de un proyecto
    /// </summary>
    private async Task<IEnumerable<int>> GetProjectUserIds(
        List<string> profiles,
        int projectId)
    {
        // Each ThenIncludes list is a chain: StaffList leads to each staff member's Employee and
        // then that employee's UserAccount; the two business unit specs follow EmployeeAdmin and
        // Leader the same way to their accounts.
        var project = await _repository.SingleOrDefault(
            x => x.Id == projectId,
            new IncludeSpecificationBase<Project>
            {
                Include = x => x.StaffList,
                ThenIncludes = new List<Expression<Func<object, object>>>
                {
                    x => ((ProjectStaff)x).Employee,
                    x => ((Employee)x).UserAccount
                }
            },
            new IncludeSpecificationBase<Project>
            {
                Include = x => x.TelnelorBusinessUnit,
                ThenIncludes = new List<Expression<Func<object, object>>>
                {
                    x => ((TelnelorBusinessUnit)x).EmployeeAdmin,
                    x => ((Employee)x).UserAccount
                }
            },
            new IncludeSpecificationBase<Project>
            {
                Include = x => x.TelnelorBusinessUnit,
                ThenIncludes = new List<Expression<Func<object, object>>>
                {
                    x => ((TelnelorBusinessUnit)x).Leader,
                    x => ((Employee)x).UserAccount
                }
            }
        );

        List<int> userList = new();

        // Profiles are matched by exact, case-sensitive string equality against the role names
        // below; each check is independent, so a list holding several names adds one id per
        // matching role, and a null list returns no ids.
        if (profiles != null)
        {
            if (
                profiles.Any(x => x == "Operational_Admin") &&
                project.TelnelorBusinessUnit.EmployeeAdmin.UserAccount != null
            )
                userList.Add(project.TelnelorBusinessUnit.EmployeeAdmin.UserAccount.Id);
        }

        if (profiles != null)
        {
            if (
                profiles.Any(x => x == "SubDirector") &&
                project.TelnelorBusinessUnit.Leader.UserAccount != null
            )
                userList.Add(project.TelnelorBusinessUnit.Leader.UserAccount.Id);
        }

        // Director, SubDirector and PMLeader are read from the project itself rather than from its
        // business unit.
        if (profiles != null)
        {
            if (
                profiles.Any(x => x == "Director") &&
                project.Director.Employee.UserAccount != null
            )
                userList.Add(project.Director.Employee.UserAccount.Id);
        }

        if (profiles != null)
        {
            if (
                profiles.Any(x => x == "SubDirector") &&
                project.SubDirector.Employee.UserAccount != null
            )
                userList.Add(project.SubDirector.Employee.UserAccount.Id);
        }

        if (profiles != null)
        {
            if (
                profiles.Any(x => x == "PMLeader") &&
                project.PmLeader.Employee.UserAccount != null
            )
                userList.Add(project.PmLeader.Employee.UserAccount.Id);
        }

        // May hold duplicates, since one employee can fill several roles; callers make the ids
        // distinct.
        return userList;
    }

    /// <summary>
    /// Obtiene los ids de los empelados por el perfil
    /// </summary>
    private async Task<IEnumerable<int>> GetProfileUserIds(
        IEnumerable<string>? profiles)
    {
        // A null list returns no ids without querying; otherwise one search runs per profile name.
        List<int> userList = new();

        if (profiles == null)
            return userList;

        foreach (string profile in profiles)
        {
            // An employee matches by primary profile or any extra profile, but only with Active or
            // TemporalActive status. With profiles A and B, an employee whose primary is A and
            // extra is B is returned by both searches, so its id appears twice.
            var employees = await _repository.Search<Employee>(
                x => 
                (
                    x.Profile.ShortName == profile ||
                    x.ExtraProfiles.Any(p => p.Profile.ShortName == profile)
                ) &&
                (
                    x.Status == EmployeeStatusEnum.Active ||
                    x.Status == EmployeeStatusEnum.TemporalActive
                ),
                new IncludeSpecificationBase<Employee>
                {
                    Include = e => e.UserAccount
                }
            );

            // Ids come from the included UserAccount, so the include above is what makes this read
            // possible.
            userList.AddRange(employees.Select(employee => employee.UserAccount.Id));
        }

        return userList;
    }
}
