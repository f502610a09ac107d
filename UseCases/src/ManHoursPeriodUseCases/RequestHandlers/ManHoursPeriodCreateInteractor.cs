/*
 * Opens a man-hours period for the requested year and month. It rejects the request when a period
 * for that year and month already exists or when the logged-in user is missing or marked deleted.
 * It then loads eligible employees with their related data and copies per-employee details into
 * new ManHoursEmployee rows under the new period. Finally it creates and saves the period,
 * publishes a created event with the user's employee name, and hands the period to the request's
 * output port.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ManHoursPeriodUseCases.Notifications;
using UseCases.ManHoursPeriodUseCases.Requests;

namespace UseCases.ManHoursPeriodUseCases.RequestHandlers
{
    public class ManHoursPeriodCreateInteractor : AsyncRequestHandler<ManHoursPeriodCreateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;
        public ManHoursPeriodCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork,
            IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ManHoursPeriodCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Duplicate check on Year and Month together: any matching period, whatever its
                // other fields, stops creation.
                var manHoursPeriod = await _repository.Search<ManHoursPeriod>(p => p.Year == request.ManHoursPeriod.Year && p.Month == request.ManHoursPeriod.Month);
                if (manHoursPeriod.Any())
                {
                    throw new GeneralException("Existe un registro del periodo especificado");
                }

                // Employee is included because its FullName is read when the event is published.
                var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId
                    && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>(p => p.Employee));

                if (user == null) throw new GeneralException($"El usuario autenticado no es válido");


                // The window comes from today's date, not from the requested year and month. For
                // any day in a month it runs from the first of that month to the first of the
                // next. Both comparisons below are strict, so a deregister date exactly at
                // midnight on the first is left out.
                DateTime startDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                DateTime endDate = startDate.AddMonths(1);

                // Only employees with an EmployeeExtension qualify: active, temporarily active, or
                // deregistered inside the window above. Each include loads a navigation that the
                // projection below reads.
                var users = await _repository.Search<Employee>(p =>
                p.EmployeeExtension != null && (p.Status == EmployeeStatusEnum.Active || p.Status == EmployeeStatusEnum.TemporalActive || (p.Status == EmployeeStatusEnum.Deregistered && p.DeregisteredEmployee.DeregisterDate > startDate && p.DeregisteredEmployee.DeregisterDate < endDate)),
                new IncludeSpecificationBase<Employee>
                {
                    Include = e => e.EmployeeExtension,
                    ThenIncludes = { e => (e as EmployeeExtension).BusinessUnit }
                },
                 new IncludeSpecificationBase<Employee>
                 {
                     Include = e => e.EmployeeExtension,
                     ThenIncludes = { e => (e as EmployeeExtension).Salaries }
                 },
                 new IncludeSpecificationBase<Employee>
                 {
                     Include = e => e.EmployeeExtension,
                     ThenIncludes = { e => (e as EmployeeExtension).EmployeeJobTitle }
                 },
                 new IncludeSpecificationBase<Employee>
                 {
                     Include = e => e.EmployeeExtension,
                     ThenIncludes = { e => (e as EmployeeExtension).EmployeeJobLevel }
                 },
               new IncludeSpecificationBase<Employee>
               {
                   Include = e => e.EmployeeExtension,
                   ThenIncludes = { e => (e as EmployeeExtension).TelnelorUnit }
               },
               new IncludeSpecificationBase<Employee>
               {
                   Include = e => e.EmployeeExtension,
                   ThenIncludes = { e => (e as EmployeeExtension).CurrencyType }
               },
                new IncludeSpecificationBase<Employee>(e => e.Profile),
                 new IncludeSpecificationBase<Employee>
                 {
                     Include = e => e.ExtraProfiles,
                     ThenIncludes = { p => (p as EmployeeExtraProfile).Profile }
                 });


                ManHoursPeriod classInstance = new ManHoursPeriod
                {
                    Year = request.ManHoursPeriod.Year,
                    Month = request.ManHoursPeriod.Month,
                    DueDate = request.ManHoursPeriod.DueDate.Date,
                    Hours = request.ManHoursPeriod.Hours,
                    Employees = users.Select(e => new ManHoursEmployee
                    {
                        Employee = e,
                        RhId = e.EmployeeExtension.IdRH,
                        SalaryNorvatec = e.EmployeeExtension.Salaries.DefaultIfEmpty(new EmployeeSalary()).MaxBy(x => x.Updated).SalaryNorvatec,
                        SalaryTelnelor = e.EmployeeExtension.Salaries.DefaultIfEmpty(new EmployeeSalary()).MaxBy(x => x.Updated).SalaryTelnelor,
                        Scheme = e.EmployeeExtension.TelnelorUnit.ShortName,
                        EmployeeBusinessUnitId = e.EmployeeExtension.BusinessUnitId,
                        EmployeeBusinessUnitName = e.EmployeeExtension.BusinessUnit.Description,
                        EmployeeJobTitle = e.EmployeeExtension.EmployeeJobLevel == null ? e.EmployeeExtension.EmployeeJobTitle.Description : e.EmployeeExtension.EmployeeJobTitle.Description + " (" + e.EmployeeExtension.EmployeeJobLevel?.Description + ")",
                        CurrencyType = e.EmployeeExtension.CurrencyType.ShortDescription,
                        EmployeeStatus = e.Status.GetDescription(),
                        CanRegisterHH = e.HasUserAccount && (e.Profile.ShortName == "Register_HH"
                        || e.ExtraProfiles.Any(p => p.Profile.ShortName == "Register_HH")),
                    }).ToList(),
                };

                await _repository.Create(classInstance);
                // Changes are saved before the event is published. If the save throws, no event is
                // sent and the output port is never called.
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new ManHoursPeriodCreatedEvent(classInstance, user.Employee.FullName), cancellationToken);
                request.OutputPort.Handle(classInstance);

            }
            catch (Exception ex)
            {

                // Every exception lands here, including the duplicate-period and invalid-user
                // errors thrown above. It is replaced by this general error, and the caught
                // exception's message is passed as the second argument.
                throw new GeneralException($"Error al activar el periodo actual", ex.Message);
            }

        }
    }
}
