using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MediatR;

using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;

using UseCases.ManHoursUseCases.Notifications;
using UseCases.ManHoursUseCases.Requests;

using static BELROREN.Domain._Common.Extensions.EnumExtensions;

namespace UseCases.ManHoursUseCases.RequestHandlers
{
    /// <summary>
    /// Clase interactora del caso de uso de actualizacion de HH
    /// </summary>
    public class ManHoursUpdateInteractor : AsyncRequestHandler<ManHoursUpdateInputPort>
    {
        // Objeto de acceso a los datos
        private readonly ITelnelorRepository _repository;
        // Objeto de acceso a los datos
        private readonly IUnitOfWork _unitOfWork;
        // Objeto de MediatR para publicar el evento
        private readonly IMediator _mediator;

        // Constructor
        public ManHoursUpdateInteractor(
            ITelnelorRepository repository,
            IUnitOfWork unitOfWork,
            IMediator mediator
            ) =>
            (_repository, _unitOfWork, _mediator) = (repository, unitOfWork, mediator);

        // Manejador del caso de uso
        protected override async Task Handle(ManHoursUpdateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Obtener el registro actual
                ManHours manHours = await _repository.SingleOrDefault(
                    p => p.Id == request.ManHours.ManHoursId,
                    new IncludeSpecificationBase<ManHours>[]
                {
                        // Para incluir la unidad de negocio del registro actual
                        new() {
                            Include = d => d.Project,
                            ThenIncludes = { p => (p as Project).TelnelorBusinessUnit }
                        },
                        // Para incluir las fechas de periodo del registro actual
                        new() {
                            Include = h => h.ManHoursEmployee,
                            ThenIncludes = { e => (e as ManHoursEmployee).ManHoursPeriod }
                        },
                        new() {
                            Include = h => h.ManHoursEmployee,
                            ThenIncludes = { e => (e as ManHoursEmployee).Employee }
                        }
                }
                    );
                if (manHours == null)
                {
                    throw new GeneralException("El registro no existe");
                }
                // Obtener el colaborador que hace la operación
                User user = await _repository.SingleOrDefault(
                    p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>[]
                    {
                        // Incluir los datos de los perfiles del colaborador
                        new()
                        {
                            Include = p => p.Employee,
                            ThenIncludes = { e => (e as Employee).Profile }
                        },
                        new()
                        {
                            Include = p => p.Employee,
                            ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile }
                        }
                    }
                    );
                if (user == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }
                // Se obtienen los perfiles del colaborador
                List<string> profiles = new() { user.Employee.Profile.ShortName };
                profiles.AddRange(
                    from e in user.Employee.ExtraProfiles
                    select e.Profile.ShortName
                    );
                // Si el periodo se encuentra aprobado por el lider de unidad                 
                if (manHours.ManHoursEmployee.ManHoursPeriod.ReviewStep == (int)ManHoursEnum.ApprovedByLeader &&
                    manHours.Status == ManHoursEnum.Approved)
                {
                    // Un usuario con el perfil de administrador operativo no puede modificarlo
                    if (profiles.Any(p => p == "Operational_Admin"))
                    {
                        throw new GeneralException(
                            $"El registro ha sido aprobado por el líder de unidad y no puede ser modificado"
                            );
                    }
                }
                // Verificar que no sea un periodo cerrado
                if (manHours.ManHoursEmployee.ManHoursPeriod.Closed)
                {
                    throw new GeneralException(
                        $"El periodo se encuentra cerrado y no se puede actualizar HH"
                    );
                }
                // Si las horas son diferentes
                if (manHours.Hours != request.ManHours.Hours)
                {
                    // Obtener todos los proyectos que el colaborador ha registrado en este periodo 
                    List<ManHours> employeePeriodList = await _repository.Search<ManHours>(
                    p =>
                        p.ManHoursEmployee.EmployeeId == manHours.ManHoursEmployee.EmployeeId &&
                        p.ManHoursEmployee.ManHoursPeriodId == manHours.ManHoursEmployee.ManHoursPeriodId
                    );
                    // si cada proyecto tiene muchos registros
                    // s obtiene la suma de horas y se resta las horas actuales
                    // además se le suma las horas hombre que vienen del request
                    if (employeePeriodList.Sum(t => t.Hours) - manHours.Hours + request.ManHours.Hours > manHours.ManHoursEmployee.ManHoursPeriod.Hours)
                    {
                        throw new GeneralException(
                            $"El total de horas es mayor a las horas hábiles"
                        );
                    }
                }
                // Texto para el evento
                string text = $"Se ha actualizado horas hombre del colaborador {manHours.ManHoursEmployee.Employee.FullName}. ";
                // Registro del proyecto si es diferente
                ManHours manHoursTo = null;
                // variable para indicar si hubo un cambio de unidad de negocio
                bool changeOnBusinessUnit = false;
                // Si el proyecto es diferente
                if (request.ManHours.ProjectId != manHours.ProjectId)
                {
                    // Consultar si el colaborador ya tiene un registro en el proyecto donde se desea mover
                    manHoursTo = await _repository.SingleOrDefault(p => p.ManHoursEmployee.EmployeeId == manHours.ManHoursEmployee.EmployeeId &&
                                                                    p.ManHoursEmployee.ManHoursPeriodId == manHours.ManHoursEmployee.ManHoursPeriodId &&
                                                                    p.ProjectId == request.ManHours.ProjectId,
                    new IncludeSpecificationBase<ManHours>[]
                    {
                        new ()
                        {
                            Include = d => d.Project,
                            ThenIncludes = { p => (p as Project).TelnelorBusinessUnit }
                        },
                        new ()
                        {
                            Include = x => x.ManHoursEmployee,
                            ThenIncludes = { x => (x as ManHoursEmployee).ManHoursPeriod }
                        }
                    });
                    // Si ya hay un registro en ese proyecto, se suman las HH
                    if (manHoursTo != null)
                    {
                        manHoursTo.Hours += request.ManHours.Hours;
                        manHoursTo.Comments += request.ManHours.Comments;
                        // Se toma el estado del periodo del periodo actual
                        manHoursTo.Status = manHours.Status;
                        // Se actualiza el registro al que se traslada las HH
                        _repository.Update(manHoursTo);
                        // Se elimina el registro actual
                        _repository.Delete(manHours);
                        // concantenar el texto
                        text += $"Proyecto {manHoursTo.Project.ProjectName}. ";
                        // Verificar si cambió la unidad de negocio
                        if (manHoursTo.Project.TelnelorBusinessUnitId != manHours.Project.TelnelorBusinessUnitId)
                        {
                            changeOnBusinessUnit = true;
                            // Se añade texto adicional
                            text += $"El registro se movió desde el proyecto {manHours.Project.ProjectName} en la unidad de negocio {manHours.Project.TelnelorBusinessUnit.Description}.";
                        }
                    }
                    // Si no hay registro
                    else
                    {
                        Project project = await _repository.SingleOrDefault(p => p.Id == request.ManHours.ProjectId,
                        new IncludeSpecificationBase<Project>[]
                        {
                            new()
                            {
                                Include = x => x.StaffList,
                                ThenIncludes = { x => (x as ProjectStaff).Employee }
                            }
                        });
                        if (project == null)
                        {
                            throw new GeneralException("El proyecto no es válido");
                        }
                        // se continúa con el mismo registro para actualizarlo
                        // concantenar el texto
                        text += $"Proyecto {manHours.Project.ProjectName}. ";
                        // Verificar si cambió la unidad de negocio
                        if (project.TelnelorBusinessUnitId != manHours.Project.TelnelorBusinessUnitId)
                        {
                            changeOnBusinessUnit = true;
                            // Se añade texto adicional
                            text += $"El registro se movió desde el proyecto {manHours.Project.ProjectName} en la unidad de negocio {manHours.Project.TelnelorBusinessUnit.Description}.";
                        }
                        manHours.Project = project;
                        manHours.PmLeader = project.PmLeader?.Employee?.FullName;
                        manHours.SubDirector = project.SubDirector?.Employee?.FullName;
                        manHours.Director = project.Director?.Employee?.FullName;
                        manHours.ProjectStatus = project.EntityStatus.GetDescription();
                        manHours.Hours = request.ManHours.Hours;
                        manHours.Comments = request.ManHours.Comments;
                        _repository.Update(manHours);
                    }
                }
                // En caso contrario, actualizar hh
                else
                {
                    // Actualizar el registro
                    manHours.Hours = request.ManHours.Hours;
                    manHours.Comments = request.ManHours.Comments;
                    _repository.Update(manHours);
                    // concantenar el texto
                    text += $"Proyecto {manHours.Project.ProjectName}. ";
                }

                // Se comprometen los cambios
                await _unitOfWork.SaveChangesAsync();

                // Publicar evento
                await _mediator.Publish(
                    new ManHoursUpdateEvent(
                        manHoursTo ?? manHours,
                        text,
                        changeOnBusinessUnit,
                        user.Employee
                        ),
                    cancellationToken);
            }
            catch (Exception e)
            {
                throw new GeneralException("Error al actualizar el registro de HH", e.Message);
            }
        }
    }
}
