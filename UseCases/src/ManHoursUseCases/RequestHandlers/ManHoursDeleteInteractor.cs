using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.Specifications;
using MediatR;
using System.Linq.Expressions;
using UseCases.ManHoursUseCases.Notifications;
using UseCases.ManHoursUseCases.Requests;


namespace UseCases.ManHoursUseCases.RequestHandlers;

/// <summary>
/// Handles the delete request for one work-hours entry. Every check runs before anything is
/// removed, so a rejected request leaves the data untouched.
/// </summary>
public class ManHoursDeleteInteractor : AsyncRequestHandler<ManHoursDeleteInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ManHoursDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected async override Task Handle(ManHoursDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {

            // The project, period and employee are loaded here because the period checks and the
            // published event read them.
            ManHours? manHours = await _repository.SingleOrDefault<ManHours>(
                p => p.Id == request.ManHoursId,
                new IncludeSpecificationBase<ManHours>[]
                {
                    new(x => x.Project),
                    new() { Include = h => h.ManHoursEmployee, ThenIncludes = { e => (e as ManHoursEmployee)!.ManHoursPeriod } },
                    new() { Include = h => h.ManHoursEmployee, ThenIncludes = { e => (e as ManHoursEmployee)!.Employee } }
                });

            if (manHours == null)
            {
                throw new GeneralException("El registro no existe");
            }

            // A user whose status is Deleted is treated the same as one that does not
            // exist.
            User? user = await _repository.SingleOrDefault<User>(
                p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>[]
                {
                    new() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee)!.Profile } } ,
                    new() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee)!.ExtraProfiles, p => (p as EmployeeExtraProfile)!.Profile } }
                }
            );

            if (user == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // The roles are the main profile plus every extra profile. A role check passes if any
            // one of them is in the allowed list.
            var roles = new List<string>
            {
                user.Employee!.Profile!.ShortName!
            };
            roles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile!.ShortName!));

            //Si el periodo esta cerrado no puede eliminar HH
            if (manHours.ManHoursEmployee!.ManHoursPeriod!.Closed)
            {
                // This runs before the role checks, so no profile can delete an entry in a closed
                // period, Admin included.
                throw new GeneralException("El periodo se encuentra cerrado y no se puede eliminar HH");
            }

            //Verifica que el Status del registro, si es uno de estos Revisado/Rechazado, y el periodo este en Abierto
            if ((manHours.Status == BELROREN.Domain.Enums.ManHoursEnum.ApprovedByOperational || manHours.Status == BELROREN.Domain.Enums.ManHoursEnum.Rejected)
                && manHours.ManHoursEmployee!.ManHoursPeriod!.StatusId == (int)BELROREN.Domain.Enums.ManHoursStatusEnum.Opened)
            {
                //Y el rol del login que esta realiando la petición es diferente a Direccion Operativa/Admin
                if (roles.All(r => r != "Operational_Admin" && r != "SubDirector" && r != "Admin"))
                {
                    // "Admin" is in all three allowed lists, so it passes every status check.
                    throw new GeneralException("El registro tiene un status que no permite la acción");
                }
            }

            //Verifica que el Status del registro sea Aprobado, y el periodo siga abierto
            if (manHours.Status == BELROREN.Domain.Enums.ManHoursEnum.Approved && manHours.ManHoursEmployee!.ManHoursPeriod!.StatusId == (int)BELROREN.Domain.Enums.ManHoursStatusEnum.Opened)
            {
                //Y el rol del login que esta realizando la peticion es diferente a Operaciones/Admin
                if (roles.All(r => r != "Operational_Admin_HH" && r != "Admin"))
                {
                    throw new GeneralException("El registro tiene un status que no permite la acción");
                }
            }

            //Verifica que el Status del registro sea Pendiente o Borrador, y el periodo siga abierto
            if ((manHours.Status == BELROREN.Domain.Enums.ManHoursEnum.Pending || manHours.Status == BELROREN.Domain.Enums.ManHoursEnum.Draft) && manHours.ManHoursEmployee!.ManHoursPeriod!.StatusId == (int)BELROREN.Domain.Enums.ManHoursStatusEnum.Opened)
            {
                //Y el rol del login que esta realizando la peticion es diferente a NORVATEC/Admin
                if (roles.All(r => r != "NORVATEC_Admin_Manager" && r != "Admin"))
                {
                    throw new GeneralException("El registro tiene un status que no permite la acción");
                }
            }

            _repository.Delete(manHours);
            await _unitOfWork.SaveChangesAsync();
            // The event is published only after the save succeeds. Handlers get the deleted entity
            // with the includes loaded above.
            await _mediator.Publish(new ManHoursDeletedEvent(ManHours: manHours, DeletedBy: user.Employee), cancellationToken);
        }
        catch (Exception ex)
        {
            // Every failure, including the checks above, reaches the caller as this exception,
            // with the original message passed along.
            throw new GeneralException("Error al eliminar el registro de HH", ex.Message);
        }
    }

}
