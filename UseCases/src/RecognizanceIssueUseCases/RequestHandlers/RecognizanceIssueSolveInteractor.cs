/*
 * Marks a recognizance issue as solved for a user and announces it. The handler loads the issue
 * and the acting user, sets the Solved flag, saves through the unit of work, then publishes a
 * notification naming the user's employee.
 */
using BELROREN.Domain.Interfaces;

using BELROREN.Domain.Exceptions;

using UseCases.RecognizanceIssueUseCases.Requests;

using MediatR;

using UseCases.RecognizanceIssueUseCases.Notifications;

using BELROREN.Domain.Specifications;

using BELROREN.Domain.POCOEntities;

using BELROREN.Domain.POCOEntities.ClientInvoice;

namespace UseCases.RecognizanceIssueUseCases.RequestHandlers;

public class RecognizanceIssueSolveInteractor : AsyncRequestHandler<RecognizanceIssueSolveInputPort>
{
  private readonly ITelnelorRepository _repository;
  private readonly IUnitOfWork _unitOfWork;
  private readonly IMediator _mediator;
  public RecognizanceIssueSolveInteractor(ITelnelorRepository repository,
    IUnitOfWork unitOfWork,
    IMediator mediator)
  {
    _repository = repository;
    _unitOfWork = unitOfWork;
    _mediator = mediator;
  }
  protected override async Task Handle(RecognizanceIssueSolveInputPort request, CancellationToken cancellationToken)
  {
    try
    {

      // The issue is loaded with its Recognizance and that recognizance's Project, so the entity
      // passed to the event carries both.
      RecognizanceIssue? recognizanceIssue = await _repository.SingleOrDefault<RecognizanceIssue>(p => p.Id == request.RecognizanceIssueId, new IncludeSpecificationBase<RecognizanceIssue>[]
      {
        new(){ Include=x=>x.Recognizance, ThenIncludes={ x=>(x as Recognizance).Project } }
      });
      if (recognizanceIssue == null) { throw new GeneralException("El registro no existe"); }

      // Users with Deleted status count as missing; Employee is loaded because its FullName goes
      // into the event.
      User? logged = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>[]
      {
        new(x=>x.Employee)
      });
      if (logged == null) { throw new GeneralException("El usuario registrado no existe"); }

      // Solving only moves one way: an issue that is already solved causes no save and no event.
      if (recognizanceIssue.Solved == false)
      {
        recognizanceIssue.Solved = true;
        await _unitOfWork.SaveChangesAsync();
        // Publishing after the save means no event goes out if saving throws.
        await _mediator.Publish(new RecognizanceIssueSolvedEvent(recognizanceIssue, logged.Employee.FullName), cancellationToken);
      }
    }
    catch (Exception ex)
    {
      // Every failure, including the not-found checks above, is rethrown as this GeneralException,
      // with the inner message passed as the second argument.
      throw new GeneralException("Error al actualizar como resuelto la observación de la solicitud de reconocimiento", ex.Message);
    }

  }
}
