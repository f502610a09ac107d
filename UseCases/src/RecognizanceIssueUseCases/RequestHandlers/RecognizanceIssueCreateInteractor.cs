/*
 * Registers a new issue against an existing recognizance on behalf of the logged-in user. The
 * recognizance and a non-deleted user are loaded and checked first. The new issue is then created
 * and saved through the unit of work. A created event is published last, so it goes out only after
 * the save succeeds.
 */
using MediatR;
using UseCases.RecognizanceIssueUseCases.Notifications;
using UseCases.RecognizanceIssueUseCases.Requests;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;

namespace UseCases.RecognizanceIssueUseCases.RequestHandlers;

public class RecognizanceIssueCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) : AsyncRequestHandler<RecognizanceIssueCreateInputPort>
{
    private readonly ITelnelorRepository _repository = repository;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    private readonly IMediator _mediator = mediator;

    protected override async Task Handle(RecognizanceIssueCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Project is loaded together with the recognizance, so it is present on the entity
            // that later travels inside the created event.
            Recognizance? recognizance = await _repository.SingleOrDefault<Recognizance>(p => p.Id == request.RecognizanceId, new IncludeSpecificationBase<Recognizance>(x => x.Project));
            if (recognizance == null)
            {
                throw new GeneralException("La solicitud de reconocimiento no es válida");
            }

            // A user whose status is Deleted counts as missing. Employee is included because its
            // FullName is read twice below.
            BELROREN.Domain.POCOEntities.User? loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(x => x.Employee));
            if (loggedUser == null)
            {
                throw new GeneralException("El usuario registrado no es válido");
            }

            // RegisteredBy stores the employee's full name as plain text. The request's
            // RecognizanceIssue must be non-null, or the resulting exception is wrapped by the
            // catch below.
            RecognizanceIssue recognizanceIssue = new()
            {
                Description = request.RecognizanceIssue!.Description,
                Recognizance = recognizance,
                RegisteredBy = loggedUser.Employee.FullName
            };

            await _repository.Create(recognizanceIssue);

            await _unitOfWork.SaveChangesAsync();

            // The event carries the new entity and the user's name. It is reached only if every
            // earlier await completed without throwing.
            await _mediator.Publish(new RecognizanceIssueCreatedEvent(recognizanceIssue, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception e)
        {
            // Validation errors and repository or save failures all end up here as a single
            // GeneralException that keeps the inner message.
            throw new GeneralException("Error al registrar una nueva observación de la solicitud de reconocimiento", e.Message);
        }
    }
}
