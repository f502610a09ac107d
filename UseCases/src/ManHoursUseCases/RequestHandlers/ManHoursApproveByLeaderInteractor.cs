/*
 * Approves, on behalf of a business unit leader, every man-hour record of one period that belongs
 * to the leader's projects. It loads the logged-in user with their main and extra profiles and
 * goes on only if one of them is SubDirector or Admin. It then fetches the period's records for
 * employees allowed to register hours, checks their statuses, marks each one Approved, and saves
 * everything through the unit of work. After the save, an event carries the records, the period id
 * and the approver's full name to notification handlers.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.Specifications;
using MediatR;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ManHoursUseCases.Notifications;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.RequestHandlers
{
    /// <summary>
    /// Manejador para apropbar registros de HH
    /// </summary>
    public class ManHoursApproveByLeaderInteractor : AsyncRequestHandler<ManHoursApproveByLeaderInputPort>
    {
        /// <summary>
        /// The repository is used for both the lookups and the updates; nothing reaches the
        /// database until the unit of work saves.
        /// </summary>
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        /// <summary>
        /// Inicializa la clase
        /// </summary>
        /// <param name="repository">Repositorio de informacion</param>
        /// <param name="unitOfWork">Objeto que permite mantener la misma instancia del objeto dbContext</param>
        public ManHoursApproveByLeaderInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        /// <summary>
        /// Maneja
        /// </summary>
        /// <param name="request">Request </param>
        protected override async Task Handle(ManHoursApproveByLeaderInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                //Valida que el usuario autenticado tenga los permisos necesarios
                var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(
                    p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new[]
                    {
                        new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>()
                        {
                            // Employee is included twice so that both the main profile and each
                            // extra profile's Profile are loaded, because the permission check
                            // below dereferences both.
                            Include = p => p.Employee,
                            ThenIncludes = { e => (e as Employee).Profile }
                        },
                        new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>()
                        {
                            Include = p => p.Employee,
                            ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile }
                        }
                    });
                // Null covers both an unknown id and a user whose status is Deleted.
                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                //Obtiene los perfiles del usuario autenticado
                var profiles = new List<string>() { loggedUser.Employee.Profile.ShortName };
                // For example, a main profile "Leader" with one extra profile "Admin" gives
                // {"Leader","Admin"}, which passes the check; the user is rejected only when every
                // entry differs from both names, compared exactly and case-sensitively.
                profiles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
                if (profiles.All(r => r != "SubDirector" && r != "Admin"))
                {
                    throw new GeneralException("El usuario autenticado no tiene los permisos para la acción");
                }

                //Obtiene los HH del periodo seleccionado
                var hourslist = await _repository.Search<ManHours>(
                    p =>
                        p.ManHoursEmployee.ManHoursPeriodId == request.PeriodId
                        && p.ManHoursEmployee.CanRegisterHH
                        && p.Project.TelnelorBusinessUnit.LeaderId == loggedUser.EmployeeId,
                    new[]
                    {
                        new IncludeSpecificationBase<ManHours>()
                        {
                            // The employee and period navigation properties loaded here stay on
                            // the records passed into the published event.
                            Include = x => x.ManHoursEmployee,
                            ThenIncludes = { x => (x as ManHoursEmployee).ManHoursPeriod }
                        },
                        new IncludeSpecificationBase<ManHours>()
                        {
                            Include = x => x.ManHoursEmployee,
                            ThenIncludes = { x => (x as ManHoursEmployee).Employee }
                        }
                    });
                //Valida que ningún registro tenga un status que no permita la aprobación
                if (hourslist.Any(p => p.ManHoursEmployee.CanRegisterHH && !(p.Status == ManHoursEnum.Pending || p.Status == ManHoursEnum.Approved || p.Status == ManHoursEnum.Rejected)))
                {
                    // The status check runs before any record changes, so one bad status blocks
                    // the whole batch. An empty list passes, and the save and the event still run
                    // with no records.
                    throw new GeneralException("Existen registros con status que no permiten la acción");
                }

                //Aprueba todos los HH
                foreach (var hours in hourslist)
                {
                    // Records that are already Approved or Rejected are also set to Approved, so
                    // an earlier rejection is overturned.
                    hours.Status = ManHoursEnum.Approved;
                    _repository.Update(hours);
                }

                //Guarda cambios
                await _unitOfWork.SaveChangesAsync();

                //lanzamos el evento
                await _mediator.Publish(new ManHoursApproveByLeaderEvent(hourslist, request.PeriodId, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // The catch also wraps the GeneralExceptions thrown above and keeps only the inner
                // message text. If the save fails, the event is never published.
                throw new GeneralException("Error al aprobar el registro de HH", ex.Message);
            }
        }
    }
}
