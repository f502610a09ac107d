/*
 * Moves one recognizance record from Pending to RequestApproved on behalf of the logged-in user,
 * then announces the change. The handler loads the user with the employee's primary and extra
 * profiles, and it lets the change through only if one of those profiles is Admin or
 * Operational_Admin. It then loads the record with its Project and checks that the record is
 * Pending. It sets the new status, saves through the unit of work, and only after that publishes
 * an event carrying the record and the employee's full name. Any failure along the way is rethrown
 * as a single GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.RecognizanceUseCases.Notifications;
using UseCases.RecognizanceUseCases.Requests;

namespace UseCases.RecognizanceUseCases.RequestHandlers
{
    /// <summary>
    /// Handles a request that returns no value, so callers learn of failure only through the
    /// exception thrown from Handle.
    /// </summary>
    public class RecognizanceSetRequestApprovedInteractor : AsyncRequestHandler<RecognizanceSetRequestApprovedInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public RecognizanceSetRequestApprovedInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(RecognizanceSetRequestApprovedInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Users whose status is Deleted are treated as missing. Employee, Profile,
                // ExtraProfiles and each extra profile's Profile are loaded because the permission
                // check below dereferences all of them.
                var user = await ((ITelnelorReadRepository)_repository).SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted ,
                                                                  new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User> { Include = p => p.Employee, ThenIncludes = { e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee)!.Profile } },
                                                                  new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User> { Include = p => p.Employee, ThenIncludes = { e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee)!.ExtraProfiles, p => (p as BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtraProfile)!.Profile } });

                if (user == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // The primary profile comes first, then each extra profile. A null Employee,
                // Profile or ShortName throws NullReferenceException, which the catch below turns
                // into the generic error.
                List<string> loggedUserProfiles = new List<string>() { user!.Employee!.Profile!.ShortName! };
                loggedUserProfiles.AddRange(user!.Employee!.ExtraProfiles!.Select(e => e.Profile!.ShortName!));

                // Matching is exact and case-sensitive, so a user whose primary profile is "Sales"
                // but who has an extra "Admin" profile passes.
                if (!loggedUserProfiles.Any(r =>  r == "Admin" || r == "Operational_Admin"))
                {
                    throw new GeneralException("No tiene permisos para la acción solicitada");
                }

                // Project is loaded with the record, so it is reachable from the object handed to
                // the published event.
                var recognizance = await ((ITelnelorReadRepository)_repository).SingleOrDefault<Recognizance>(p => p.Id == request.RecognizanceId,
                                                                  new IncludeSpecificationBase<Recognizance>(x => x.Project));

                if (recognizance == null)
                {
                    throw new GeneralException("El registro no es existe");
                }

                // Only Pending can move to RequestApproved, so a repeated request for an already
                // approved record fails here.
                if (recognizance.Status != RecognizanceStatusEnum.Pending)
                {
                    throw new GeneralException("El registro tiene un status que no permite la acción");
                }

                recognizance.Status = RecognizanceStatusEnum.RequestApproved;

                // Saving before publishing means a failed save raises before any notification goes
                // out.
                await _unitOfWork.SaveChangesAsync();

                // Only Publish receives the cancellation token; the reads and the save above run
                // without it.
                await _mediator.Publish(new RecognizanceSetRequestApprovedEvent(recognizance, user.Employee.FullName), cancellationToken);

            }
            catch (Exception ex)
            {
                // Every exception, including the GeneralExceptions thrown above, is replaced by
                // this one. The specific reason survives only as the second argument, taken from
                // the inner message.
                throw new GeneralException("Error al aprobar la solicitud", ex.Message);
            }
            
        }
    }
}
