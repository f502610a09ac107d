/*
 * Approves a pending recognizance cancellation for a user holding an allowed profile, and marks
 * the parent recognizance canceled once its approved cancellations add up to its full amount. The
 * handler loads the cancellation with its recognizance and sibling cancellations, then loads the
 * logged-in user with the employee's profiles. It checks status and permission, changes the loaded
 * entities, saves them through the unit of work, and only then publishes a notification.
 */
using System.Linq.Expressions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.RecognizanceCancellationUseCases.Notifications;
using UseCases.RecognizanceCancellationUseCases.Requests;

namespace UseCases.RecognizanceCancellationUseCases.RequestHandlers;

public class RecognizanceCancellationSetApprovedInteractor : AsyncRequestHandler<RecognizanceCancellationSetApprovedInputPort>
{

    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public RecognizanceCancellationSetApprovedInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(RecognizanceCancellationSetApprovedInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The match needs both the recognizance id and the invoice id, and the include brings
            // in the recognizance with its cancellations so the sum below can see the sibling
            // records.
            var datum = await _repository.SingleOrDefault<RecognizanceCancellation>(p => p.RecognizanceId == request.RecognizanceId && p.ClientInvoiceId == request.InvoiceId, 
                new IncludeSpecificationBase<RecognizanceCancellation>[1]
                {
                    new()
                    {
                        Include = x => x.Recognizance,
                        ThenIncludes = 
                        {
                            x => (x as Recognizance).Cancellations,
                        }
                    }
                });
            
            if (datum is null)
            {
                throw new GeneralException("El registro no existe");
            }

            // Only pending records may be approved, so an already approved cancellation cannot be
            // approved again.
            if (datum.Status != GenericFlowStatusEnum.Pending)
            {
                throw new GeneralException("El registro tiene un status que no permite la acción");
            }
            
            // Deleted users are excluded. Both include specifications start from Employee: one
            // loads the main profile, the other loads the extra profiles and each one's profile.
            var users = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>[2]
                {
                    new()
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            x => (x as Employee).Profile
                        }
                    },
                    new()
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            x => (x as Employee).ExtraProfiles,
                            x => (x as EmployeeExtraProfile).Profile
                        }
                    }
                });
            
            if (users is null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // Gathers the main profile's short name and those of all extra profiles. A main
            // profile of "Sales" with an extra "Admin" profile still passes the check below.
            var profiles = new List<string>() { users.Employee.Profile.ShortName };
            profiles.AddRange(users.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
            
            // Rejects the user only when none of the collected names is one of the two allowed
            // names.
            if(profiles.All(u => u != "Admin" && u != "NORVATEC_Financial_Controller"))
            {
                throw new GeneralException("No tiene permiso para la acción solicitada");
            }
            
            // Status is set before the sum so this record can count as approved in it.
            datum.Status = GenericFlowStatusEnum.Approved;

            // Equality must be exact. For an amount of 1000 with 600 already approved, approving
            // 400 gives 1000 and cancels the recognizance, while a total of 900 or 1100 leaves its
            // status as it was.
            if (datum.Recognizance.Cancellations.Where(p => p.Status == GenericFlowStatusEnum.Approved)
                    .Sum(p => p.Amount) == datum.Recognizance.Amount)
            {
                datum.Recognizance.Status = RecognizanceStatusEnum.Canceled;
            }
            
            // Saving before publishing means the event is only sent once the changes have been
            // stored.
            await _unitOfWork.SaveChangesAsync();
            await _mediator.Publish(new RecognizanceCancellationSetApprovedEvent(datum, users.Employee.FullName),
                cancellationToken);
        }
        catch (Exception e)
        {
            // Every exception is rewrapped, including the GeneralExceptions thrown above, so
            // callers always get this generic message with the inner message passed as the second
            // argument.
            throw new GeneralException("Error al aprobar la cancelación de reconocimiento", e.Message);
        }
    }
}
