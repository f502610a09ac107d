/*
 * Deletes a recognizance record once its status and the logged-in user's permissions allow it. The
 * record is loaded with its project, then the user is loaded with the main and extra profiles of
 * their employee. The record is then removed and the change committed through the unit of work. A
 * RecognizanceDeletedEvent is published afterwards.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.RecognizanceUseCases.Notifications;
using UseCases.RecognizanceUseCases.Requests;

namespace UseCases.RecognizanceUseCases.RequestHandlers;

public class RecognizanceDeleteInteractor : AsyncRequestHandler<RecognizanceDeleteInputPort>
{
    /// <summary>
    /// The repository handles both reads and the delete, and the unit of work commits that delete.
    /// </summary>
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public RecognizanceDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(RecognizanceDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The Project is included because the loaded record is later passed whole to the
            // deleted event.
            var recognizance =
                await _repository.SingleOrDefault<Recognizance>(p => p.Id == request.RecognizanceId,
                    new IncludeSpecificationBase<Recognizance>[]
                    {
                        new() { Include = x => x.Project }
                    });
            if (recognizance == null)
            {
                throw new GeneralException("El registro no existe");
            }

            // Only Draft, Rejected or RequestRejected records may be deleted; any other status stops
            // here.
            if (recognizance.Status != RecognizanceStatusEnum.Draft &&
                recognizance.Status != RecognizanceStatusEnum.Rejected &&
                recognizance.Status != RecognizanceStatusEnum.RequestRejected)
            {
                throw new GeneralException("El registro tiene un status que no permite la acción");
            }

            // Users whose status is Deleted are treated as not found.
            var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>[]
                {
                    new() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } },
                    new() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile } }
                });
            if (user == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // Collects the short names of the main profile and every extra profile. For example,
            // main "Employee" with extras "Admin" gives ["Employee", "Admin"], which passes both
            // role checks below. A missing Employee or Profile throws here, and the catch below
            // wraps that error.
            var userProfiles = new List<string>{ user.Employee.Profile.ShortName };
            userProfiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            // The requester is matched by comparing the record's RequestedByEmployeeId with the
            // user's EmployeeId.
            if (recognizance.RequestedByEmployeeId != user.EmployeeId)
            {
                // A user who did not request the record needs Admin or NORVATEC_Financial_Controller in
                // the main or any extra profile; only one match is needed.
                if (userProfiles.All(u => u is not ("Admin" or "NORVATEC_Financial_Controller")))
                {
                    throw new GeneralException("No tiene permiso para eliminar el registro");
                }
            }

            // Rejected records need Admin or NORVATEC_Financial_Controller even when the requester
            // deletes them. Draft and RequestRejected records can be deleted by their requester
            // alone.
            if (recognizance.Status == RecognizanceStatusEnum.Rejected)
            {
                if (userProfiles.All(u => u is not ("Admin" or "NORVATEC_Financial_Controller")))
                {
                    throw new GeneralException("No tiene permiso para la acción solicitada");
                }
            }

            _repository.Delete(recognizance);
            await _unitOfWork.SaveChangesAsync();

            // The event is published only after SaveChangesAsync returns, so a failed save
            // publishes nothing.
            await _mediator.Publish(new RecognizanceDeletedEvent(recognizance, user.Employee.FullName), cancellationToken);
        }
        catch (Exception e)
        {
            // Every exception, including the GeneralExceptions thrown above, is rethrown as a new
            // GeneralException carrying the inner message.
            throw new GeneralException("Error al eliminar el registro de reconocimiento", e.Message);
        }
    }
}
