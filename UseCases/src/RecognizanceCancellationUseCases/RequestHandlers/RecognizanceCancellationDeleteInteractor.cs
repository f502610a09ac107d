/*
 * Deletes a recognizance cancellation found by recognizance and invoice ids, once its status and
 * the logged user's profiles allow it. The handler loads the record and rejects it if it is
 * missing or approved. It then loads the user with primary and extra profiles and requires an
 * allowed profile, with a narrower set for pending records. Finally it deletes the record, saves
 * through the unit of work and publishes a deleted event.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.RecognizanceCancellationUseCases.Requests;
using UseCases.RecognizanceCancellationUseCases.Notifications;

namespace UseCases.RecognizanceCancellationUseCases.RequestHandlers
{
    public class RecognizanceCancellationDeleteInteractor : AsyncRequestHandler<RecognizanceCancellationDeleteInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public RecognizanceCancellationDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(RecognizanceCancellationDeleteInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var element = await _repository.SingleOrDefault<RecognizanceCancellation>(
                    p => p.RecognizanceId == request.RecognizanceId && p.ClientInvoiceId == request.InvoiceId);

                if (element == null)
                    throw new GeneralException($"El registro no existe");

                // Only Approved is blocked here; every other status falls through to the profile
                // checks.
                if (element.Status == BELROREN.Domain.Enums.GenericFlowStatusEnum.Approved)
                    throw new GeneralException($"El registro tiene un status que no permite la acción");

                // The two include specifications load Employee.Profile and each ExtraProfile's
                // Profile so their ShortName values can be read below; a user marked Deleted
                // counts as not found.
                var user = await _repository.SingleOrDefault<User>(
                    p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>() { 
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee)!.Profile } },
                    new IncludeSpecificationBase<User>() { 
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee)!.ExtraProfiles, p => (p as EmployeeExtraProfile)!.Profile } }
                );

                if (user == null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // The null-forgiving operators assume an employee and a primary profile; if either
                // is null, the resulting exception is caught and rewrapped below.
                List<string> userProfiles = new List<string>
                {
                    user.Employee!.Profile!.ShortName
                };
                userProfiles.AddRange(user.Employee.ExtraProfiles
                           .Select(e => e.Profile!.ShortName));

                // One allowed profile anywhere in the list is enough: a primary "Sales" with an
                // extra "PMLeader" passes.
                if (userProfiles.All(u => u != "Admin" && u != "SubDirector" && u != "PMLeader" && u != "NORVATEC_Financial_Controller"))
                {
                    throw new GeneralException($"No tiene permiso para la acción solicitada");
                }

                // Once sent, SubDirector and PMLeader no longer suffice; only Admin or
                // NORVATEC_Financial_Controller may delete.
                if (element.Status == BELROREN.Domain.Enums.GenericFlowStatusEnum.Pending)
                {
                    // That same PMLeader-only user passes the check above but is rejected here
                    // when the record is Pending.
                    if (userProfiles.All(r => r != "Admin" && r != "NORVATEC_Financial_Controller"))
                    {
                        throw new GeneralException($"No tiene permisos para la acción solicitada");
                    }
                }

                _repository.Delete(element);
                await _unitOfWork.SaveChangesAsync();
                // Publishing comes after SaveChangesAsync, so if saving throws, no event is sent.
                await _mediator.Publish(new RecognizanceCancellationDeletedEvent(element, user.Employee.FullName), cancellationToken);
            }
            catch (Exception e)
            {
                // The messages thrown above are caught too, so callers get this generic message
                // with the specific one passed as the second argument.
                throw new GeneralException("Error al eliminar la cancelación de reconocimiento", e.Message);
            }
        }
    }
}
