/*
 * Approves, in one batch, the man-hours records of a period that await the leader's approval. It
 * loads the logged-in user with all profiles and rejects callers holding neither of two role short
 * names. It then loads the period's records for employees who can register hours, requires each to
 * be Approved, switches them all to ApprovedByManHoursLeader and saves them in one unit of work.
 * After the save it publishes a notification with the records, the period id and the approver's
 * full name.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.Specifications;
using MediatR;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ManHoursUseCases.Notifications;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.RequestHandlers
{
    public class ManHoursApproveByOperationalHHInteractor : AsyncRequestHandler<ManHoursApproveByOperationalHHInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ManHoursApproveByOperationalHHInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ManHoursApproveByOperationalHHInputPort request, CancellationToken cancellationToken)
        {

            try
            {
                // A user whose status is Deleted counts as not found. Both include specs are needed so
                // the primary profile and every extra profile are loaded for the role check.
                User logged = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>
                {
                    Include = p => p.Employee,
                    ThenIncludes = { e => (e as Employee).Profile }
                }, new IncludeSpecificationBase<User>
                {
                    Include = p => p.Employee,
                    ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile }
                });

                if (logged == null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // The primary profile and every extra profile are pooled, and access is refused
                // only when none of their short names matches either allowed role.
                if (new[] { logged.Employee.Profile.ShortName }.Concat(logged.Employee.ExtraProfiles.Select(e => e.Profile.ShortName))
                    .All(r => r != "Operational_Admin_HH" && r != "Admin"))
                    throw new GeneralException("El usuario autenticado no tiene los permisos para la acción");

                // Records already in the ApprovedByNorvatec status are left out of the search, so
                // they are neither checked nor changed.
                var entities = await _repository.Search<ManHours>(p => (p.ManHoursEmployee.ManHoursPeriodId == request.PeriodId) && p.ManHoursEmployee.CanRegisterHH && p.Status != ManHoursEnum.ApprovedByNorvatec
                , new IncludeSpecificationBase<ManHours> { Include = x => x.ManHoursEmployee, ThenIncludes = { x => (x as ManHoursEmployee).Employee } });

                // The search already excluded ApprovedByNorvatec, so each loaded record must be
                // exactly Approved. A single record in any other status rejects the whole batch
                // before anything is updated: with two Approved records and one pending record in
                // the period, none of them change.
                if (entities.Any(p => p.ManHoursEmployee.CanRegisterHH && !(p.Status == ManHoursEnum.Approved || p.Status == ManHoursEnum.ApprovedByNorvatec)))
                    throw new GeneralException("Existen registros con status que no permiten la acción");

                foreach (var entity in entities)
                {
                    entity.Status = ManHoursEnum.ApprovedByManHoursLeader;

                    _repository.Update<ManHours>(entity);
                }

                // Changes are committed together after the loop, so the event below is published
                // only once the new statuses are saved.
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new ManHoursApproveByOperationalHHEvent(entities, request.PeriodId, logged.Employee.FullName), cancellationToken);
            }
            catch (System.Exception e)
            {
                // Every failure, including the permission and status errors above, is rethrown as
                // this one general error, with the caught message passed as its second argument.
                throw new GeneralException("Error al aprobar el registro de HH", e.Message);
            }
        }
    }
}
