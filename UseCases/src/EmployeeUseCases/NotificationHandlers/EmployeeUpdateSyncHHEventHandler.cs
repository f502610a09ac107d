/*
 * Reacts to each employee update event in two steps. If the employee is active or temporarily
 * active, every ManHoursEmployee row of theirs in a period that is not closed is refreshed with
 * their HH permission, business unit, RH id, salaries, scheme, job title, currency and status,
 * then saved, and tracking is cleared. Then, unless the employee holds the Register_HH profile,
 * their ManHours entries in the open period are deleted and saved. Each deletion is written as a
 * LogEvent through the event log service.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.Specifications;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.EmployeeUseCases.Notifications;

namespace UseCases.EmployeeUseCases.NotificationHandlers
{
    /// <summary>
    /// Sincroniza los datos del colaborador en las horas hombre cada vez que se actualiza
    /// </summary>
    public class EmployeeUpdateSyncHHEventHandler : INotificationHandler<EmployeeUpdateEvent>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IEventLogService _logService;

        public EmployeeUpdateSyncHHEventHandler(ITelnelorRepository repository, IUnitOfWork unitOfWork, IEventLogService logService)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _logService = logService;
        }

        public async Task Handle(EmployeeUpdateEvent notification, CancellationToken cancellationToken)
        {
            IEnumerable<LogEvent> logEvents;
            if (notification.Employee.Status == EmployeeStatusEnum.Active || notification.Employee.Status == EmployeeStatusEnum.TemporalActive)
            {
                //Actualizacion de las Horas Hombre
                var manHoursEmployee = await _repository.Search<ManHoursEmployee>(p => p.EmployeeId == notification.Employee.Id && !p.ManHoursPeriod.Closed, 
                    new IncludeSpecificationBase<ManHoursEmployee>(p => p.ManHoursPeriod));

                // Picks the salary record with the latest Updated value. When the employee has no
                // salary record, a new EmployeeSalary stands in, so MaxBy always has an element
                // and the result is not null.
                var salary = (await _repository.Search<EmployeeSalary>(x => x.EmployeeId == notification.Employee.Id)).DefaultIfEmpty(new EmployeeSalary()).MaxBy(x => x.Updated);

                foreach (var man in manHoursEmployee)
                {
                    // HH registration needs a user account and the Register_HH profile, either as
                    // the main profile or as any extra profile. The null-conditional lets a
                    // missing main profile fall through to the extra profiles.
                    man.CanRegisterHH = notification.Employee.HasUserAccount &&
                        (notification.Employee.Profile?.ShortName == "Register_HH" ||
                        notification.Employee.ExtraProfiles.Any(p => p.Profile.ShortName == "Register_HH"));

                    man.EmployeeBusinessUnitId = notification.Employee.EmployeeExtension.BusinessUnitId;
                    man.EmployeeBusinessUnitName = notification.Employee.EmployeeExtension.BusinessUnit.Description;
                    man.RhId = notification.Employee.EmployeeExtension.IdRH;
                    // Salary amounts of 10 or less leave the stored value unchanged, and the same
                    // applies to the Telnelor salary below.
                    if(salary.SalaryNorvatec > 10)
                        man.SalaryNorvatec = salary.SalaryNorvatec;
                    if (salary.SalaryTelnelor > 10)
                        man.SalaryTelnelor = salary.SalaryTelnelor;
                    man.Scheme = notification.Employee.EmployeeExtension.TelnelorUnit.ShortName;
                    man.EmployeeJobTitle = notification.Employee.EmployeeExtension.EmployeeJobTitle.Description;
                    man.CurrencyType = notification.Employee.EmployeeExtension.CurrencyType.ShortDescription;
                    man.EmployeeStatus = notification.Employee.Status.GetDescription();

                    _repository.Update(man);
                }

                await _unitOfWork.SaveChangesAsync();
                // Tracking is cleared after the save and before the steps below load and delete
                // entities through the same unit of work.
                _unitOfWork.ClearTracking();
            }
         
            // This check omits HasUserAccount and status, so any Register_HH holder keeps their
            // entries, even without an account or while inactive.
            if(notification.Employee.Profile?.ShortName == "Register_HH" || notification.Employee.ExtraProfiles.Any(p => p.Profile.ShortName == "Register_HH"))
                return;

            // Only the first period found that is not closed is used; when no period is open,
            // there is nothing to delete.
            var period = await _repository.FirstOrDefaultNoTracking<ManHoursPeriod>(p => p.Closed == false);
            if (period is null)
                return;

            // Limits the deletion to this employee's entries in that one period.
            var manHoursDetails = await _repository.Search<ManHours>(p => p.ManHoursEmployee.EmployeeId == notification.Employee.Id && p.ManHoursEmployee.ManHoursPeriodId == period.Id);
            if (manHoursDetails is null || !manHoursDetails.Any())
                return;

            foreach(var item in manHoursDetails)
            {
                _repository.Delete(item);
            }

            await _unitOfWork.SaveChangesAsync();
            // Log entries are built after the deletions are saved. Each one keeps the deleted
            // row's id and its JSON form, with SYSTEM as the registering user.
            logEvents = manHoursDetails.Select(d => new LogEvent
            {
                EntityId = d.Id,
                EntityType = EntityTypeEnum.ManHours,
                EventType = EventTypeEnum.Deleted,
                EventSummary = $"Se ha eliminado un registro de horas hombre del colaborador {notification.Employee.FullName} en el periodo {period.Period} por actualización de perfil",
                PayloadJson = JsonSerializer.Serialize(d, (JsonSerializerOptions?)null),
                RegisteredBy = "SYSTEM"
            });
            //Add Event
            await _logService.Save(logEvents);
        }
    }
}
