/*
 * Handles a request to mark an employee as temporarily active. It loads the non-deleted employee
 * with payroll and profile data, checks that the requesting user exists, and sets the new status.
 * If the current month's man-hours period is open and does not yet list the employee, it adds them
 * to it. All changes are committed by one unit-of-work save, and only after that is an event
 * published for the action log. Any failure, including the not-found checks, is rethrown as a
 * GeneralException carrying the original message.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.EmployeeUseCases.Notifications;
using UseCases.EmployeeUseCases.Requests;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace UseCases.EmployeeUseCases.RequestHandlers
{
    /// <summary>
    /// Mediador para la activación temporal de empleados
    /// </summary>
    public class EmployeeSetTempActiveInteractor : AsyncRequestHandler<EmployeeSetTempActiveInputPort>
    {
        /// <summary>
        /// The repository stages reads and writes. Nothing reaches the database until the unit of
        /// work saves, and the mediator is used only after that save.
        /// </summary>
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        /// <param name="repository">Repositorio genérico</param>
        public EmployeeSetTempActiveInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        /// <summary>
        /// Steps run in a fixed order: load and validate, mutate, add to the man-hours period,
        /// save, then publish. Publishing before the save would log an activation that might never
        /// be persisted.
        /// </summary>
        protected override async Task Handle(EmployeeSetTempActiveInputPort request, CancellationToken cancellationToken)
        {
            // Because the try covers the validation throws too, a missing employee or user
            // surfaces to callers with the generic activation message. The specific text is kept
            // only as the second argument.
            try
            {
                //01. Consulta en la BD el registro
                var employee = await _repository.SingleOrDefault<Employee>(
                   e => e.Id == request.EmployeeId &&
                   e.Status != EmployeeStatusEnum.Deleted,
                    new IncludeSpecificationBase<Employee>[]
                    { //se agregan las inclusiones de información de nomina para registrarla en los reportes de gestión horaria
                        new IncludeSpecificationBase<Employee>(){ Include=e => e.EmployeeExtension, ThenIncludes =
                            { ee => ((EmployeeExtension) ee ).BusinessUnit } },
                        new IncludeSpecificationBase<Employee>(){ Include=e => e.EmployeeExtension, ThenIncludes =
                            { ee => ((EmployeeExtension) ee).TelnelorUnit } },
                        new IncludeSpecificationBase<Employee>(){ Include=e => e.EmployeeExtension, ThenIncludes =
                            { ee => ((EmployeeExtension) ee).EmployeeJobTitle } },
                        new IncludeSpecificationBase<Employee>(x => x.Profile),
                        new IncludeSpecificationBase<Employee>(){ Include=e => e.ExtraProfiles, ThenIncludes =
                            { ep => ((EmployeeExtraProfile) ep).Profile } },
                        new IncludeSpecificationBase<Employee>(){ Include=e => e.EmployeeExtension, ThenIncludes =
                            { ee => ((EmployeeExtension) ee).CurrencyType } },
                        new IncludeSpecificationBase<Employee>(p => p.UserAccount),
                        new IncludeSpecificationBase<Employee>(){ Include=x => x.EmployeeExtension, ThenIncludes =
                            { x => ((EmployeeExtension) x).Salaries } }
                    });

                // Employees with Deleted status are filtered out by the query, so they also end up
                // here as "does not exist".
                if (employee == null)
                {
                    throw new GeneralException("El registro no existe");
                }
                //02. Valida que el usuario que realiza la solicitud exista
                var loggedUser = await _repository.SingleOrDefault<User>(
                    p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>[] { new IncludeSpecificationBase<User>(p => p.Employee) });
                // The user's Employee is included because its FullName is sent with the event. A
                // user without a linked employee would fail there, not here.
                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                //03. Establecer el nuevo estado del registro
                employee.Status = EmployeeStatusEnum.TemporalActive;
                // The account is reactivated only when the employee is flagged as having one, so
                // UserAccount is not dereferenced otherwise.
                if (employee.HasUserAccount) {
                    employee.UserAccount.Status = GeneralStatusEnum.Active;
                }

                // This only marks the entity as modified. The status is already TemporalActive
                // before the man-hours record copies its description below.
                _repository.Update(employee);

                //06. Agregar el empleado a la planilla de gestión horaria activa
                var manHoursPeriod = await _repository.SingleOrDefault<ManHoursPeriod>(
                    p => p.Year == (short)DateTime.Today.Year && p.Month == (byte)DateTime.Today.Month,
                    new IncludeSpecificationBase<ManHoursPeriod>[]
                        { new IncludeSpecificationBase<ManHoursPeriod>(p => p.Employees) });

                // Picks the most recently updated salary. For salaries updated in January and
                // March, the March one wins. With no salaries, an empty EmployeeSalary is used, so
                // both salary fields take its default values.
                var employeeSalary = employee.EmployeeExtension.Salaries.DefaultIfEmpty(new EmployeeSalary()).MaxBy(x => x.Updated);
                // The period is matched on today's year and month, so month 3 of year Y finds
                // Year=Y, Month=3. All returns true on an empty list, which lets a fresh period
                // receive its first employee and blocks a second record for an employee already
                // present. CanRegisterHH requires a user account plus the "Register_HH" profile,
                // either as the main profile or as an extra profile.
                if (manHoursPeriod is not null && !manHoursPeriod.Closed && manHoursPeriod.Employees.All(p => p.EmployeeId != employee.Id))
                {
                    //6.1 Si el periodo está abierto y el empleado no fue creado con anterioridad, se crea.
                    await _repository.Create(new ManHoursEmployee()
                    {
                        ManHoursPeriod = manHoursPeriod,
                        Employee = employee,
                        RhId = employee.EmployeeExtension.IdRH,
                        SalaryNorvatec = employeeSalary.SalaryNorvatec,
                        SalaryTelnelor = employeeSalary.SalaryTelnelor,
                        Scheme = employee.EmployeeExtension.TelnelorUnit.CommercialName,
                        EmployeeBusinessUnitId = employee.EmployeeExtension.BusinessUnitId,
                        EmployeeBusinessUnitName = employee.EmployeeExtension.BusinessUnit.Description,
                        EmployeeJobTitle = employee.EmployeeExtension.EmployeeJobTitle.Description,
                        CurrencyType = employee.EmployeeExtension.CurrencyType.ShortDescription,
                        EmployeeStatus = employee.Status.GetDescription(),
                        CanRegisterHH = employee.HasUserAccount && 
                            (employee.Profile.ShortName == "Register_HH" ||
                            employee.ExtraProfiles.Any(p => p.Profile.ShortName == "Register_HH"))
                    });
                }
                // One save commits both the status change and any new man-hours record, so neither
                // is stored without the other.
                await _unitOfWork.SaveChangesAsync();

                //05. Enviar datos al registro de acciones
                await _mediator.Publish(new EmployeeSetTempActiveEvent(employee, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every exception is replaced here, so callers see only this message and the inner
                // message text, not the original exception type.
                throw new GeneralException("Error al activar temporalmente el colaborador", ex.Message);
            }
        }
    }
}
