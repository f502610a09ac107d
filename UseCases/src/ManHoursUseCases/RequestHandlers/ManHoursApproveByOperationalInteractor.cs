/*
 * Moves the man-hours records of one period into Pending status on behalf of the logged-in user.
 * It loads the user with their main and extra profiles and requires an admin profile. It then
 * gathers records of employees who may register hours and who either have the user as
 * business-unit admin or are the user. The whole batch is rejected if any record's status falls
 * outside the allowed set. Otherwise every record is updated, saved once through the unit of work,
 * and announced in an event carrying the records, the period and the approver's name.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.Specifications;
using MediatR;
using System.Linq.Expressions;
using UseCases.ManHoursUseCases.Notifications;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.RequestHandlers
{
    public class ManHoursApproveByOperationalInteractor: AsyncRequestHandler<ManHoursApproveByOperationalInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ManHoursApproveByOperationalInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork; 
            _mediator = mediator;
        }

        protected override async Task Handle(ManHoursApproveByOperationalInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Users with status Deleted count as not found; the profile includes are needed for the
                // rights check below.
                var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } },
                                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile } });

                if (loggedUser == null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // Main and extra profile short names are merged, so an employee whose main profile
                // is "X" but who has an extra "Admin" profile passes the check.
                var profiles = new List<string>() { loggedUser.Employee.Profile.ShortName };
                profiles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // All is true only when no name matches, so the exception fires unless at least
                // one profile is Operational_Admin or Admin.
                if(profiles.All(r => r != "Operational_Admin" && r != "Admin"))
                    throw new GeneralException("El usuario autenticado no tiene los permisos para la acción");

                var reg = await _repository.Search<ManHours>(p => p.ManHoursEmployee.ManHoursPeriodId == request.PeriodId &&
                        p.ManHoursEmployee.CanRegisterHH &&
                        (p.ManHoursEmployee.EmployeeBusinessUnit.EmployeeAdminId == loggedUser.EmployeeId || p.ManHoursEmployee.EmployeeId == loggedUser.EmployeeId),
                    new IncludeSpecificationBase<ManHours>() { Include = x => x.ManHoursEmployee, ThenIncludes = { x => (x as ManHoursEmployee).Employee } });

                // This runs before any update, so a single record in another status stops the
                // whole batch and nothing is changed.
                if (reg.Any(p => p.ManHoursEmployee.CanRegisterHH && p.Status is not (ManHoursEnum.Draft or ManHoursEnum.Pending or ManHoursEnum.ApprovedByOperational)))
                    throw new GeneralException("Existen registros con status que no permiten la acción");

                foreach (var reg1 in reg)
                {
                    // Records already Pending or ApprovedByOperational are also set to Pending.
                    reg1.Status = ManHoursEnum.Pending;
                    _repository.Update(reg1);
                };

                // One save covers every update, and the event is published only after that save
                // has returned.
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new ManHoursApproveByOperationalEvent(reg, request.PeriodId, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every exception is wrapped, including the GeneralExceptions raised above, so
                // callers always see this message with the original message passed alongside.
                throw new GeneralException("Error al aprobar el registro de HH", ex.Message);
            }
        }
    }
}
