/*
 * Moves one Recognizance record from RequestApproved to Requested on behalf of the logged-in user.
 * It loads the user with the employee's primary and extra profiles, and lets the action proceed
 * only if one of them matches either of two profile names. It then loads the record with its
 * Project, checks the status, sets the new one, saves through the unit of work and publishes a
 * notification. Any exception raised on the way is rethrown as a single GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.RecognizanceUseCases.Notifications;
using UseCases.RecognizanceUseCases.Requests;

namespace UseCases.RecognizanceUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR runs this handler for RecognizanceSetRequestedInputPort, and it returns nothing, so
    /// success shows only as the absence of an exception.
    /// </summary>
    public class RecognizanceSetRequestedInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) : AsyncRequestHandler<RecognizanceSetRequestedInputPort>
    {

        private readonly ITelnelorRepository _repository = repository;
        private readonly IUnitOfWork _unitOfWork = unitOfWork;
        private readonly IMediator _mediator = mediator;

        protected override async Task Handle(RecognizanceSetRequestedInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Users whose status is Deleted are treated as not found. Both include chains
                // are needed because the profile check reads the primary Profile and every
                // ExtraProfile's Profile.
                var requestLog = await _repository.SingleOrDefault<User>(
                                                    p => p.Id == request.LoggedUserId
                                                    && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                                                    new IncludeSpecificationBase<User>
                                                    {
                                                        Include = p => p.Employee,
                                                        ThenIncludes = { e => (e as Employee).Profile }
                                                    },
                                                    new IncludeSpecificationBase<User>
                                                    {
                                                        Include = p => p.Employee,
                                                        ThenIncludes = {
                                                            e => (e as Employee).ExtraProfiles,
                                                            p => (p as EmployeeExtraProfile).Profile }
                                                    })
                                    ?? throw new GeneralException("El usuario autenticado no es válido");

                // The primary profile comes first and the extra profiles follow. For example,
                // primary "Admin" with no extras gives ["Admin"], which passes the check below.
                var requestProfilesSet = new List<string> { requestLog.Employee.Profile.ShortName };
                requestProfilesSet.AddRange(requestLog.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // The user is rejected only if none of their profiles matches either name, and the
                // comparison is exact and case-sensitive.
                if (requestProfilesSet.All(r => r != "Admin" && r != "NORVATEC_Financial_Controller"))
                    throw new GeneralException("No tiene permisos para la acción solicitada");

                // Project is loaded with the record, and the published event carries that record.
                var recognizance = await _repository.SingleOrDefault<Recognizance>(
                                                    p => p.Id == request.RecognizanceId,
                                                    new IncludeSpecificationBase<Recognizance>(x => x.Project))
                                    ?? throw new GeneralException("El registro no es existe");

                // Only RequestApproved records may move to Requested, so a second call on the same record
                // fails here.
                if (recognizance.Status != BELROREN.Domain.Enums.RecognizanceStatusEnum.RequestApproved)
                    throw new GeneralException("El registro tiene un status que no permite la acción");

                // The change is only tracked here and is not persisted until SaveChangesAsync
                // runs.
                recognizance.Status = BELROREN.Domain.Enums.RecognizanceStatusEnum.Requested;

                // Saving comes before publishing, so if the save throws, no event is sent.
                await _unitOfWork.SaveChangesAsync();
                // If publishing throws, the status change is already committed, yet the caller
                // still receives the wrapped error.
                await _mediator.Publish(new RecognizanceSetRequestedEvent(recognizance, requestLog.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // This also catches the handler's own permission and status errors, so only the
                // inner message is passed on, under the generic text.
                throw new GeneralException("Error al actualizar el registro como solicitado", ex.Message);
            }
        }
    }
}
